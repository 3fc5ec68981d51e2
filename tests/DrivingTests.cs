/*
 * Checks driving in the gameplay scene. Drive spawns a named player and seats them in their own
 * car. Tests then send GUI events to the main camera by method name and pin speed, wheel slip and
 * surface with the physics command before reading wheel colliders, lights, the fuel tank, coins
 * and the HUD. Short GameHost.Wait calls let the car's frame updates act on each new input before
 * it is checked. The last test also feeds another player's state through the car command and
 * checks that the remote car follows it.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class DrivingTests : GameTest
    {
        /// <summary>
        /// Quoted because the path contains a space, so Do keeps it as one argument.
        /// </summary>
        const string Camera = "\"CrossRoadsSceneObjects/Main Camera\"";

        /// <summary>Spawned and in the driver seat of the player's own car.</summary>
        hagwallaNetworkManager Drive(string name)
        {
            var network = Spawn(name);
            // Puts the spawned character into the driver seat's trigger; the get-inside event that
            // follows is what must make the car report a local driver.
            Do("enter \"" + network.playerCar.name + "/seats/carSeat_1\" \"CrossRoadsSceneObjects/alKingChar(Clone)\"");
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            Assert.True(GameHost.WaitUntil(() => network.playerCar.GetComponent<Car_Move>().hasLocalDriver, 1f));
            return network;
        }

        /// <summary>
        /// Do returns an empty string on success, so a misnamed car or a bad surface fails here at
        /// once.
        /// </summary>
        static void Ground(GameObject car, float kmh, float slip, string surface) { Assert.Equal("", Do("physics \"" + car.name + "\" " + kmh + " " + slip + " " + surface)); }

        [Fact]
        public void PedalsAndSteeringDriveTheWheels()
        {
            var network = Drive("driver");
            var car = network.playerCar.GetComponent<Car_Move>();
            var lights = car.GetComponent<CarLightManager>();
            Ground(car.gameObject, 50f, 0f, "road");
            Do("press " + Camera + " pointerDownOnGasPadelImageGuiEvent");
            GameHost.Wait(0.1f);
            // At 50 km/h on the road with the pedal held, the car is in full throttle and drives
            // the front wheels with 0.02 × 4250 = 85.
            Assert.Equal(Car_Move.FLOORING_IT_STATE, car.GAS_STATE);
            Assert.Equal(50, car.currentSpeed);
            Assert.Equal(0.02f * 4250f, car.FL_wheel.motorTorque, 2);
            Assert.Equal(50, car.carGasTankComponent.speed);
            // At 150 km/h the same pedal gives no torque, and neither does leaving the ground at
            // 50.
            Ground(car.gameObject, 150f, 0f, "road");
            GameHost.Wait(0.1f);
            Assert.Equal(0f, car.FR_wheel.motorTorque);
            Ground(car.gameObject, 50f, 0f, "air");
            GameHost.Wait(0.1f);
            Assert.Equal(0f, car.FR_wheel.motorTorque);

            // A touch at x=400 sets a steer angle of 17.5. Dragging to x=900 puts 35 on the
            // front-left wheel after a frame, and lifting the finger recentres to 0.
            Do("press " + Camera + " pointerDownSteerGuiEventHandler 400,200");
            Assert.Equal(17.5f, car.steerAngle, 2);
            Do("press " + Camera + " onDragSteeringGuiEventHandler 900,200");
            GameHost.Wait(0.05f);
            Assert.Equal(35f, car.FL_wheel.steerAngle);
            Do("press " + Camera + " pointerUpSteerTouchesGuiEventHandler");
            Assert.Equal(0f, car.steerAngle);

            Do("press " + Camera + " pointerUpOnGasPadelImageGuiEvent");
            Do("press " + Camera + " pointerDownOnBrakeImageGuiEvent");
            Ground(car.gameObject, 30f, 0f, "road");
            GameHost.Wait(0.1f);
            // With the brake held at 30 km/h, the rear wheels get a brake torque of 1e9 and the
            // brake light comes on.
            Assert.Equal(1000000000f, car.RL_wheel.brakeTorque);
            Assert.True(lights.LBrakeLightComponent.enabled);
            Do("press " + Camera + " pointerUpOnBrakeImageGuiEvent");
            Do("press " + Camera + " pointerDownOnReverseImageGuiEvent");
            GameHost.Wait(0.1f);
            // Reverse gives -100 torque, lights the reverse lamp and turns the brake lamp off. At
            // 60 km/h the reverse torque drops to 0.
            Assert.Equal(-100f, car.FL_wheel.motorTorque);
            Assert.True(lights.RReverseLightComponent.enabled);
            Assert.False(lights.LBrakeLightComponent.enabled);
            Ground(car.gameObject, 60f, 0f, "road");
            GameHost.Wait(0.1f);
            Assert.Equal(0f, car.FL_wheel.motorTorque);
        }

        [Fact]
        public void DriftingFastOnTheRoadEarnsCoinsAndScore()
        {
            var network = Drive("drifter");
            var car = network.playerCar.GetComponent<Car_Move>();
            var user = network.userInformationComponent.userInformation;
            // A 0.5 slip at 90 km/h on the road earns nothing in 1.5 s, so the balance stays at
            // the starting 150. The same slip at 120 km/h on Terrain earns nothing either.
            Ground(car.gameObject, 90f, 0.5f, "road");
            GameHost.Wait(1.5f);
            Assert.Equal(150, (int)user.coin);
            Ground(car.gameObject, 120f, 0.5f, "Terrain");
            GameHost.Wait(1.5f);
            Assert.Equal(150, (int)user.coin);

            Ground(car.gameObject, 120f, 0.5f, "road");
            // At 120 km/h on the road for 3.2 s the drift pays at least 2 coins, and coinSession
            // tracks exactly the gain over 150.
            GameHost.Wait(3.2f);
            Assert.True((int)user.coin >= 152);
            Assert.Equal((int)user.coin - 150, (int)user.coinSession);
            Assert.True(Active("HUD/driftDistanceDashboard"));
            // The HUD shows a multiplier of 2 and more than 20 distance units. The best distance
            // is held by the drift manager on the main camera.
            Assert.Equal("2", Find<Text>("HUD/driftDistanceDashboard/driftDistanceMultipler").text);
            Assert.True(int.Parse(Find<Text>("HUD/driftDistanceDashboard/driftDistance").text) > 20);
            float best = Find<PlayerDriftManager>("CrossRoadsSceneObjects/Main Camera").distance;
            Assert.True(best > 20f);

            // With the slip back at 0, the drift ends and the dashboard hides within 4.5 s.
            Ground(car.gameObject, 90f, 0f, "road");
            GameHost.Wait(4.5f);
            Assert.False(Active("HUD/driftDistanceDashboard"));
            // manageNetworkUpdates publishes the best drift, truncated to int, as the player's
            // drift property and on to the server's driftMax.
            Do("press " + Camera + " manageNetworkUpdates");
            Assert.Equal((int)best, PhotonNetwork.player.customProperties["drift"]);
            Assert.True(GameHost.WaitUntil(() => server.account("drifter").driftMax == (int)best, 3f));
        }

        [Fact]
        public void TheTankDrainsAndFillsAtTheStation()
        {
            var network = Drive("tanker");
            var car = network.playerCar.GetComponent<Car_Move>();
            var tank = car.carGasTankComponent;
            // A car starts with 7 units of fuel.
            Assert.Equal(7, tank.gasTank);
            Do("press " + Camera + " pointerDownOnGasPadelImageGuiEvent");
            // Runs 61 s of frames with the pedal held, which must burn one unit. The new level is
            // also saved in ObscuredPrefs under the car type's name.
            EngineLoop.Run(61f);
            Assert.Equal(6, tank.gasTank);
            Assert.Equal(6, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("toyotaCamry2008_1"));
            tank.gasTank = 0;
            GameHost.Wait(0.05f);
            // An empty tank raises the rigidbody drag to 0.3, and a refill puts it back to 0.1.
            Assert.Equal(0.3f, car.carRigidbody.drag);

            // Entering the station trigger with the car sets the static isInsideGasStation flag.
            Do("enter CrossRoadsSceneObjects/map/gasStation \"" + car.name + "\"");
            Assert.True(FillGasTank.isInsideGasStation);
            // click finds an IMGUI control by its text and returns an empty string when the
            // control was drawn.
            Assert.Equal("", Do("click normalFillImage"));
            Assert.True(Active("Pop up maneger/popUPBuy"));
            Do("press \"Pop up maneger/popUPBuy/buyButtonPopUp\" onClick");
            Assert.Equal(7, tank.gasTank);
            Assert.Equal(0.1f, car.carRigidbody.drag);
            // The refill took the balance from 150 to 135, so it cost 15 coins here.
            Assert.Equal(135, (int)network.userInformationComponent.userInformation.coin);
            Do("exit CrossRoadsSceneObjects/map/gasStation \"" + car.name + "\"");
            Assert.False(FillGasTank.isInsideGasStation);
        }

        [Fact]
        public void TheExpressFillNeedsAnEmptyTankAndFiveHundredCoins()
        {
            var network = Drive("stranded");
            var tank = network.playerCar.GetComponent<GasTank>();
            GameHost.Wait(0.05f);
            // While the tank has fuel, the main camera draws no IMGUI button at all.
            Assert.DoesNotContain(GUI.lastFrame, r => r.kind == "button" && r.owner == "Main Camera");
            tank.gasTank = 0;
            GameHost.Wait(0.05f);
            // Once the tank is empty, the camera's first button appears. Clicking it with 150
            // coins opens the exchange offer, and the cannot-afford text must mention 350.
            Assert.Equal("", Do("click \"Main Camera#1\""));
            Assert.True(Active("Pop up maneger/popUPBuy/exchangeButtonPopUp"));
            Assert.Contains("350", Find<Text>("Pop up maneger/popUPBuy/popUpBuyDescriptionCantAffordLineOne").text);
        }

        [Fact]
        public void TheCarFlipsBackAndTheHazardLightsBlink()
        {
            var network = Drive("flipper");
            var car = network.playerCar;
            var lights = car.GetComponent<CarLightManager>();
            car.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
            float y = car.transform.position.y;
            Do("press " + Camera + " flipCarGuiEvent");
            // The flip lifts the car by 1.5 units and sets its rotation to fixFlip, whatever the
            // rotation was before.
            Assert.Equal(y + 1.5f, car.transform.position.y, 3);
            Assert.True(car.transform.rotation == car.GetComponent<Car_Move>().fixFlip);

            Do("press " + Camera + " flashLightSwitchGuiEvent");
            GameHost.Wait(1f);
            // Sampled a second apart, the hazard light state must differ. A second press then
            // turns it off within 1.1 s.
            bool first = lights.LFrontFlashLightComponent.enabled;
            GameHost.Wait(1f);
            Assert.NotEqual(first, lights.LFrontFlashLightComponent.enabled);
            Do("press " + Camera + " flashLightSwitchGuiEvent");
            GameHost.Wait(1.1f);
            Assert.False(lights.LFrontFlashLightComponent.enabled);
        }

        [Fact]
        public void TheMapSwapsCamerasBlinksAndZooms()
        {
            var network = Spawn("navigator");
            var map = Find<Camera>("CrossRoadsSceneObjects/mapCamera");
            // The map event swaps the main camera for the map camera and shows the map dashboard
            // with its legend.
            Do("press " + Camera + " showMapGuiEvent");
            Assert.True(map.enabled);
            Assert.False(network.mainCamera.enabled);
            Assert.True(Active("HUD/mapDashboard"));
            Assert.Equal(hagwallah_strings.legend, Find<Text>("HUD/mapDashboard/legend").text);

            var signal = network.playerCar.GetComponentInChildren<HagwallaCarMapSignal>();
            var seen = new System.Collections.Generic.HashSet<string>();
            // Twenty samples taken 0.05 s apart must see exactly two signal textures, so the
            // signal alternates.
            for (int i = 0; i < 20; i++) { GameHost.Wait(0.05f); seen.Add(signal.rend.material.mainTexture.name); }
            Assert.Equal(2, seen.Count);

            Assert.Equal("", Do("click \"mapCamera#1\""));
            // The first click only proves zoom button 1 exists; after the second the field of view
            // is 40. Button 2 raises it to 50, and a second press leaves it at 50.
            Do("click \"mapCamera#1\"");
            Assert.Equal(40f, map.fieldOfView);
            Do("click \"mapCamera#2\"");
            Assert.Equal(50f, map.fieldOfView);
            Do("click \"mapCamera#2\"");
            Assert.Equal(50f, map.fieldOfView);
            // Two touches 100 px apart start a pinch without changing the view. Moving them to 102
            // px apart drives the field of view to 0.1, and moving back to 100 px gives 179.9.
            Do("touch began 100,100 200,100");
            Assert.Equal(50f, map.fieldOfView);
            Do("touch moved 99,100 201,100");
            Assert.Equal(0.1f, map.fieldOfView, 3);
            Do("touch moved 100,100 200,100");
            Assert.Equal(179.9f, map.fieldOfView, 3);
            // an orthographic map camera changes its size at its own rate
            map.orthographic = true;
            // The same two moves take orthographicSize to 0.1 and then to 2000.1.
            Do("touch moved 99,100 201,100");
            Assert.Equal(0.1f, map.orthographicSize, 3);
            Do("touch moved 100,100 200,100");
            Assert.Equal(2000.1f, map.orthographicSize, 1);
            Assert.Contains("camera CrossRoadsSceneObjects/mapCamera at", Screen());
            // the balance sits in the dashboard the map hides
            Assert.DoesNotContain("coinsViewText", Screen());

            // Pressing the map event again restores the main camera, and the dashboard shows the
            // 150 balance again.
            Do("press " + Camera + " showMapGuiEvent");
            Assert.False(map.enabled);
            Assert.True(network.mainCamera.enabled);
            Assert.Contains("text   HUD/coinsAndRubysDashboard/coinsViewText: 150", Screen());
        }

        [Fact]
        public void AnotherPlayersCarFollowsWhatItsOwnerSends()
        {
            var network = Drive("racer");
            var mine = network.playerCar.GetComponent<PhotonView>();
            Ground(network.playerCar, 80f, 0.3f, "road");
            Do("press " + Camera + " pointerDownOnBrakeImageGuiEvent");
            Do("press " + Camera + " pointerDownSteerGuiEventHandler 500,200");
            GameHost.Wait(0.2f);
            // lastSerialized is the array the car last sent. Slot 0 is the position, 4 the speed
            // of 80, 5 the steer of 35 from a touch at x=500, 7 the held brake and 10 the fuel of
            // 7.
            var sent = mine.lastSerialized;
            Assert.Equal(network.playerCar.transform.position, (Vector3)sent[0]);
            Assert.Equal(80, sent[4]);
            Assert.Equal(35f, sent[5]);
            Assert.Equal(true, sent[7]);
            Assert.Equal(7, sent[10]);

            Assert.Contains("sent   " + network.playerCar.name + ": " + network.playerCar.transform.position + ", ", Screen());

            // Adds a remote player whose car is driven only by the car command.
            Do("player rival toyotaHilux1990_2");
            var car = GameObject.Find("toyotaHilux1990_2(Clone)");
            GameHost.Wait(0.1f);
            // Among the sent values are the position 2790,2,1411, a speed of 90, a steer of 20,
            // the brake and flashing flags set, and 3 units of fuel.
            Assert.Equal("", Do("car rival 2790,2,1411 90 0.3 0 90 20 20 true false true 3"));
            GameHost.Wait(1f);
            var remote = car.GetComponent<Car_Move>();
            // After a second the car sits within a unit of the sent x, and the speed, steering,
            // lights and fuel are applied as sent.
            Assert.InRange(car.transform.position.x, 2789f, 2790f);
            Assert.Equal(90, remote.currentSpeed);
            Assert.Equal(20f, remote.FL_wheel.steerAngle);
            Assert.True(car.GetComponent<CarLightManager>().LBrakeLightComponent.enabled);
            Assert.True(car.GetComponent<CarLightManager>().startFlashing);
            Assert.Equal(3, car.GetComponent<GasTank>().gasTank);
        }
    }
}
