/*
 * Drives the game's on-foot movement, sitting, car seats, cameras, settings and HUD through a
 * scripted host, one scenario per test. Each test spawns the local player with Spawn, sends text
 * commands through Do ("press", "enter", "exit", "rpc", "player", "click", "touch") and moves game
 * time on with GameHost.Wait or WaitUntil. It then checks the network manager, the character's
 * animator, HUD objects through Active, the text from Screen and the RPCs recorded in
 * PhotonNetwork.sentRpcs. Tests with a second player add it with a "player" command and inject its
 * RPC answers, so each step of the seat request and response exchange is checked in turn.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SeatTests : GameTest
    {
        /// <summary>
        /// Paths are wrapped in double quotes, so a name with a space, such as Main Camera, reaches
        /// Do as one argument; unquoted paths elsewhere have no spaces.
        /// </summary>
        const string Camera = "\"CrossRoadsSceneObjects/Main Camera\"";
        const string Character = "\"CrossRoadsSceneObjects/alKingChar(Clone)\"";

        /// <summary>
        /// Reads the local character afresh on every call, so a test sees its current STATE rather
        /// than a value captured earlier.
        /// </summary>
        static TellenoCharacter Me(hagwallaNetworkManager network) { return network.tellenoCharacterComponentForLocalPlayer; }

        static Animator Animator(hagwallaNetworkManager network) { return Me(network).AnimationClass.charAnimator; }

        /// <summary>
        /// For a car named toyotaHilux1990_2(Clone) and seat 2 this gives
        /// "toyotaHilux1990_2(Clone)/seats/carSeat_2" in quotes; the tests use seat 1 as the
        /// driver's seat.
        /// </summary>
        static string SeatPath(GameObject car, int seat) { return "\"" + car.name + "/seats/carSeat_" + seat + "\""; }

        [Fact]
        public void TheJoystickWalksRunsAndTurnsTheCharacter()
        {
            var network = Spawn("walker");
            // One short wait lets a frame run so the HUD is shown before it is checked.
            GameHost.Wait(0.05f);
            Assert.True(Active("HUD/joystickBackground"));
            // A press right of centre gives a stick value of 0.6 and the walk flag, and dragging
            // further right switches to run and clears walk, so the animator flags follow how far
            // the stick is pushed.
            Do("press " + Camera + " onPointerDownJoystick 210,150");
            Assert.Equal(0.6f, network.tellenoJoystickReference.x, 3);
            Assert.True(Animator(network).GetBool("walk"));
            Do("press " + Camera + " onDragJoystick 245,150");
            Assert.True(Animator(network).GetBool("run"));
            Assert.False(Animator(network).GetBool("walk"));
            // Heading and position are taken before a second of running while the stick is held
            // right.
            float before = network.player.transform.eulerAngles.y;
            var start = network.player.transform.position;
            GameHost.Wait(1f);
            // DeltaAngle measures the signed turn, so a heading that wraps from 350 to 80 still
            // counts as about 90 degrees.
            Assert.InRange(Mathf.DeltaAngle(before, network.player.transform.eulerAngles.y), 85f, 95f);
            // the running clip carries the character on a quarter circle of 4.5 m a second
            Assert.InRange(Vector3.Distance(start, network.player.transform.position), 3.6f, 4.5f);
            Assert.Contains("animation running", Screen());
            // Letting go sets the stick back to exactly 0 and the character to idle.
            Do("press " + Camera + " onPointerUpJoystick");
            Assert.Equal(0f, network.tellenoJoystickReference.x);
            Assert.True(Animator(network).GetBool("idle"));

            // Opening the settings hides the joystick.
            Do("press " + Camera + " showSettingsGuiEvent");
            Assert.False(Active("HUD/joystickBackground"));
        }

        [Fact]
        public void JumpingFollowsTheStateAndSittingOnlyStartsFromIdle()
        {
            var network = Spawn("sitter");
            var animator = Animator(network);
            // The jump flag is set on the press and cleared about 0.05 s later, after the animator
            // has reached the jumping state; the character is back at idle within 1.5 s.
            Do("press " + Camera + " jumpButtonOnClickEventHandler");
            Assert.True(animator.GetBool("jump"));
            Assert.True(GameHost.WaitUntil(() => animator.currentState == animationNames.jumping(), 0.2f));
            Assert.True(Me(network).AnimationClass.isJumping());
            GameHost.Wait(0.05f);
            Assert.False(animator.GetBool("jump"));
            Assert.True(GameHost.WaitUntil(() => animator.currentState == animationNames.idle(), 1.5f));

            // When the jump is pressed while running, the expected state is animationNames.jump(),
            // not the jumping() state seen from idle.
            Do("press " + Camera + " onPointerDownJoystick 150,245");
            Assert.True(GameHost.WaitUntil(() => animator.currentState == animationNames.running(), 0.2f));
            Do("press " + Camera + " jumpButtonOnClickEventHandler");
            Assert.Equal(animationNames.jump(), animator.currentState);

            // Sitting is refused while the stick is held, and the character stays on foot.
            Do("press " + Camera + " sitGuiEvent");
            Assert.Equal(Me(network).CHARACTER_ON_FOOT_STATE, Me(network).STATE);
            Do("press " + Camera + " onPointerUpJoystick");
            Assert.True(GameHost.WaitUntil(() => animator.currentState == animationNames.idle(), 2f));
            // Once idle, sitting puts the character in the relaxing state and shows the stand
            // button.
            Do("press " + Camera + " sitGuiEvent");
            Assert.Equal(Me(network).CHARACTER_RELAXING_STATE, Me(network).STATE);
            Assert.True(animator.GetBool("sitting_idle_1"));
            Assert.True(Active("HUD/standButton"));
            // Each shuffle moves to the next of three poses and wraps: sitting_idle_1,
            // sitting_idle_2, Male_Sitting_Pose, then sitting_idle_1 again.
            Do("press " + Camera + " shuffleSitGuiEvent");
            Assert.True(animator.GetBool("sitting_idle_2"));
            Do("press " + Camera + " shuffleSitGuiEvent");
            Assert.True(animator.GetBool("Male_Sitting_Pose"));
            Do("press " + Camera + " shuffleSitGuiEvent");
            Assert.True(animator.GetBool("sitting_idle_1"));
            // Standing returns the character to on foot and idle.
            Do("press " + Camera + " standGuiEvent");
            Assert.Equal(Me(network).CHARACTER_ON_FOOT_STATE, Me(network).STATE);
            Assert.True(animator.GetBool("idle"));
        }

        [Fact]
        public void TheOwnerDrivesItsCarAndGetsOutLockingIt()
        {
            var network = Spawn("owner");
            var car = network.playerCar;
            // Putting the character into seat 1's trigger shows the get-in button after a short
            // wait.
            Do("enter " + SeatPath(car, 1) + " " + Character);
            GameHost.Wait(0.05f);
            Assert.True(Active("HUD/characterGetInsideTheCarButton"));
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            // Getting in is not immediate, so the test waits up to a second for the driving state.
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_DRIVING_STATE, 1f));
            Assert.True(car.GetComponent<Car_Move>().hasLocalDriver);
            // While driving, the follow camera targets the car at distance 6 and height 2.
            Assert.Same(car.transform, network.cameraSmoothFollowComponent.target);
            // the collision distance starts at the car's 4 and grows a little each frame the car moves
            Assert.Equal(4f, network.cameraSmoothFollowComponent.collisionDistance, 1);
            Assert.Equal((6f, 2f), (network.cameraSmoothFollowComponent.distance, network.cameraSmoothFollowComponent.height));
            Assert.True(GameHost.WaitUntil(() => Active("HUD/carDashboardDriver") && Active("HUD/steeringArea"), 1f));
            // The car's view must belong to the local player.
            Assert.Equal(PhotonNetwork.player.ID, car.GetComponent<PhotonView>().ownerId);

            // Getting out first asks whether to lock the car, and the yes answer is chosen.
            Do("press \"CrossRoadsSceneObjects/Exit the car event\" getOutOfTheCarGuiEvent");
            Assert.True(Active("Pop up maneger/popUpCarLock"));
            Do("press \"Pop up maneger\" yesCarLockPopUpGuiEventButton");
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_ON_FOOT_STATE, 1f));
            // The character is placed exactly on the seat's positionOutside point, and the camera
            // goes back to the player's third child.
            Assert.Equal(car.transform.Find("seats/carSeat_1/positionOutside").position, network.player.transform.position);
            Assert.Same(network.player.transform.GetChild(2), network.cameraSmoothFollowComponent.target);
            // Every seat of the car is locked, not only the driver's.
            Assert.All(car.GetComponentsInChildren<carSeatIdentifier>(), s => Assert.True(s.isThisSeatLocked));
            Assert.False(car.GetComponent<Car_Move>().hasLocalDriver);
        }

        /// <summary>Into the own car's driver seat, then out, leaving it unlocked.</summary>
        static void DriveAndGetOutUnlocked(hagwallaNetworkManager network)
        {
            Do("enter " + SeatPath(network.playerCar, 1) + " " + Character);
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_DRIVING_STATE, 1f));
            Do("press \"CrossRoadsSceneObjects/Exit the car event\" getOutOfTheCarGuiEvent");
            // The no answer leaves all seats unlocked, which the seat-request tests depend on.
            Do("press \"Pop up maneger\" noCarLockPopUpGuiEventButton");
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_ON_FOOT_STATE, 1f));
        }

        [Fact]
        public void ALockedCarRefusesOthersAndAnUnlockedOneLetsThemIn()
        {
            var network = Spawn("owner");
            // Adds a remote player called rider who owns a Hilux; the requests below come from it
            // to seat 2 of the local player's car.
            Do("player rider toyotaHilux1990_2");
            string request = "rpc rider " + SeatPath(network.playerCar, 2) + " requestSettingInThisSeatRpc";
            Do(request);
            // The short wait lets the local side send its answer, which is then the last recorded
            // RPC.
            GameHost.Wait(0.1f);
            var answer = PhotonNetwork.sentRpcs.Last();
            // Read together with the passenger test, the first argument reports the seat as taken
            // and the second reports the car as locked. While locked the answer is (false, true),
            // the first request after unlocking gets (false, false), and repeating it finds the
            // seat taken, (true, false).
            Assert.Equal(("settingInThisSeatResponse", false, true), (answer.method, (bool)answer.args[0], (bool)answer.args[1]));

            DriveAndGetOutUnlocked(network);
            Do(request);
            GameHost.Wait(0.1f);
            answer = PhotonNetwork.sentRpcs.Last();
            Assert.Equal(("settingInThisSeatResponse", false, false), (answer.method, (bool)answer.args[0], (bool)answer.args[1]));
            Do(request);
            GameHost.Wait(0.1f);
            answer = PhotonNetwork.sentRpcs.Last();
            Assert.Equal(("settingInThisSeatResponse", true, false), (answer.method, (bool)answer.args[0], (bool)answer.args[1]));
        }

        [Fact]
        public void OnFootBesideAnotherPlayersCharacterATriggerReachesTheLocalOne()
        {
            var network = Spawn("walker");
            Do("player rival toyotaHilux1990_2");
            var hilux = GameObject.Find("toyotaHilux1990_2(Clone)");
            GameHost.Wait(0.1f);
            DriveAndGetOutUnlocked(network);
            // both characters now stand under the map, the other player's first
            const string onFoot = "\"CrossRoadsSceneObjects/map/alKingChar(Clone)\"";
            // This path finds the other player's character first, so it is that character that
            // leaves the local car and enters seat 2 of the rival's Hilux.
            Do("exit " + SeatPath(network.playerCar, 1) + " " + onFoot);
            Do("enter " + SeatPath(hilux, 2) + " " + onFoot);
            // The local get-in still sends a request, and as in the passenger test it goes first
            // to the Hilux's driver seat.
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            Assert.Equal(hilux.transform.Find("seats/carSeat_1").GetComponent<PhotonView>().viewID, PhotonNetwork.sentRpcs.Last().viewID);
        }

        [Fact]
        public void AnotherPlayersCarTakesAPassengerOrRefusesWithTheToast()
        {
            var network = Spawn("hitchhiker");
            Do("player driver toyotaHilux1990_2");
            var car = GameObject.Find("toyotaHilux1990_2(Clone)");
            GameHost.Wait(0.1f);
            // The seat views' IDs tell which seat each sent RPC was addressed to.
            int driverSeat = car.transform.Find("seats/carSeat_1").GetComponent<PhotonView>().viewID;
            int backSeat = car.transform.Find("seats/carSeat_2").GetComponent<PhotonView>().viewID;

            Do("enter " + SeatPath(car, 2) + " " + Character);
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            // After the press the character waits in the transition state, and its first request
            // goes to the driver seat even though seat 2 was entered.
            Assert.Equal(Me(network).CHARACTER_TRANSITION_STATE, Me(network).STATE);
            Assert.Equal(driverSeat, PhotonNetwork.sentRpcs.Last().viewID);
            // The driver seat answering (true, false), taken, makes the local side ask seat 2
            // next; seat 2 answering (false, false) seats the character as a passenger.
            Do("rpc driver " + SeatPath(car, 1) + " settingInThisSeatResponse true false");
            GameHost.Wait(0.1f);
            Assert.Equal(backSeat, PhotonNetwork.sentRpcs.Last().viewID);
            Do("rpc driver " + SeatPath(car, 2) + " settingInThisSeatResponse false false");
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_PASSENGER_STATE, 1f));
            Assert.True(GameHost.WaitUntil(() => Active("HUD/carDashboardPassenger"), 1f));
            // A passenger's exit is a request to the seat, and only the injected granting answer
            // puts the character back on foot.
            Do("press \"CrossRoadsSceneObjects/Exit the car event\" getOutOfTheCarGuiEvent");
            Assert.Equal("requestGettingOutOfThisSeatRpc", PhotonNetwork.sentRpcs.Last().method);
            Do("rpc driver " + SeatPath(car, 2) + " gettingOutOfThisSeatResponse true");
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_ON_FOOT_STATE, 1f));

            // This time seat 1 answers locked and seat 2 taken, so the character stays on foot and
            // the toast shows seatOccupied.
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            Do("rpc driver " + SeatPath(car, 1) + " settingInThisSeatResponse false true");
            GameHost.Wait(0.1f);
            Do("rpc driver " + SeatPath(car, 2) + " settingInThisSeatResponse true false");
            GameHost.Wait(0.1f);
            Assert.Equal(Me(network).CHARACTER_ON_FOOT_STATE, Me(network).STATE);
            Assert.Equal(hagwallah_strings.seatOccupied, Find<Text>("HUD/toastMesg").text);
            Assert.NotEqual(hagwallah_strings.legend, hagwallah_strings.seatOccupied);
        }

        [Fact]
        public void ARequestWithoutAnAnswerFallsBackOnFootAfterFiveSeconds()
        {
            var network = Spawn("waiter");
            Do("player silent toyotaHilux1990_2");
            var car = GameObject.Find("toyotaHilux1990_2(Clone)");
            GameHost.Wait(0.1f);
            Do("enter " + SeatPath(car, 1) + " " + Character);
            Do("press " + Camera + " getInsideTheCarGuiEvent");
            // At 4.5 s without an answer the character is still in transition, and it is on foot
            // within the following second.
            GameHost.Wait(4.5f);
            Assert.Equal(Me(network).CHARACTER_TRANSITION_STATE, Me(network).STATE);
            Assert.True(GameHost.WaitUntil(() => Me(network).STATE == Me(network).CHARACTER_ON_FOOT_STATE, 1f));
        }

        [Fact]
        public void TheCamerasFollowTurnAndSwitch()
        {
            var network = Spawn("viewer");
            GameHost.Wait(2f);
            var camera = network.mainCamera.transform;
            var target = network.cameraSmoothFollowComponent.target;
            // After two seconds of settling, the camera's horizontal distance to its target is
            // between 3 and 5 m; height is left out by zeroing y.
            Assert.InRange(Vector3.Distance(new Vector3(camera.position.x, 0, camera.position.z), new Vector3(target.position.x, 0, target.position.z)), 3f, 5f);
            // A press at this point sets the look-around x to 1, and releasing it sets it back to
            // 0.
            Do("press " + Camera + " TellenoCameraLookAroundPointerDown 1200,360");
            Assert.Equal(1f, network.tellenoCameraLookAroundComponent.x);
            Do("press " + Camera + " TellenoCameraLookAroundPointerUp");
            Assert.Equal(0f, network.tellenoCameraLookAroundComponent.x);

            var internalCamera = network.player.transform.Find("internalCamera").GetComponent<Camera>();
            // Switching the camera enables the character's internal camera and disables the main
            // one, and a second click reverses this.
            Assert.Equal("", Do("click switchCamImage"));
            Assert.True(internalCamera.enabled);
            Assert.False(network.mainCamera.enabled);
            Do("click switchCamImage");
            Assert.True(network.mainCamera.enabled);
            Assert.False(internalCamera.enabled);
        }

        [Fact]
        public void TheShopCamerasTurnByDrag()
        {
            var network = Spawn("browser");
            Do("enter CrossRoadsSceneObjects/map/ClothesEnterShopTrigger " + Character);
            var clothes = network.lookAroundClothesShopComponent.transform;
            // A 100-px horizontal drag turns the clothes camera to heading 30.
            Do("touch began 400,400");
            Do("touch moved 500,400");
            Assert.Equal(30f, clothes.eulerAngles.y, 1);
            Assert.Contains("camera CrossRoadsSceneObjects/clothesStore/clothesShopCamera at " + clothes.position + ", heading 30", Screen());
            // A further move of 100 px right and 300 px down leaves the heading at 30.
            Do("touch moved 600,100");
            Assert.Equal(30f, clothes.eulerAngles.y, 1);

            Do("enter CrossRoadsSceneObjects/map/CarShopTrigger " + Character);
            var carShop = GameObject.Find("CAR_MOD_ROOT/carStore/camParent/carShopCamera").transform;
            Do("touch began 400,100");
            // In the car shop a 50-px drag turns camParent, not the camera, by 15 degrees, the
            // same 0.3 degrees per pixel as the 100-px, 30-degree drag in the clothes shop.
            Do("touch moved 450,100");
            Assert.Equal(15f, carShop.parent.eulerAngles.y, 1);
            Assert.Equal("camParent", carShop.parent.name);
        }

        [Fact]
        public void TheSettingsMenuChangesSoundGripCameraAndQuality()
        {
            var network = Spawn("tuner");
            Do("press " + Camera + " showSettingsGuiEvent");
            Assert.True(PlayerSettingsManager.isSettingOn);
            // Quality starts at level 5 when the settings open.
            Assert.Equal(5, QualitySettings.GetQualityLevel());
            // A frame must run before GUI.lastFrame holds the settings box.
            GameHost.Wait(0.05f);
            Assert.Contains(GUI.lastFrame, r => r.kind == "box" && r.text == hagwallah_strings.settingString);

            // Turning the sound off pauses the audio listener and sets its volume to 0.
            Assert.Equal("", Do("click soundOn_image"));
            Assert.True(AudioListener.pause);
            Assert.Equal(0f, AudioListener.volume);

            Do("click \"" + hagwallah_strings.changeHandlingString + "\"");
            // pendingSlider gives values to the first and second sliders on the next GUI frame;
            // the short wait lets that frame apply them.
            GUI.pendingSlider["Main Camera#1"] = 0.9f;
            GUI.pendingSlider["Main Camera#2"] = 0.3f;
            GameHost.Wait(0.05f);
            Assert.Equal((0.9f, 0.3f), (PlayerSettingsManager.SideWayFriction_front, PlayerSettingsManager.SideWayFriction_rear));
            Do("click \"" + hagwallah_strings.backString + "\"");

            Do("click \"" + hagwallah_strings.cameraString + "\"");
            // On the camera page the first slider sets the follow camera's collision distance.
            GUI.pendingSlider["Main Camera#1"] = 6f;
            GameHost.Wait(0.05f);
            Assert.Equal(6f, network.cameraSmoothFollowComponent.collisionDistance);
            Do("click \"" + hagwallah_strings.backString + "\"");

            Do("click \"" + hagwallah_strings.settingAdjustQuality + "\"");
            // The low option gives quality level 7, and the not-working option gives 8.
            Do("click \"" + hagwallah_strings.lowString + "\"");
            Assert.Equal(7, QualitySettings.GetQualityLevel());
            Do("click \"" + hagwallah_strings.notWorkingString + "\"");
            Assert.Equal(8, QualitySettings.GetQualityLevel());
            // Pressing the settings button again closes the settings.
            Do("press " + Camera + " showSettingsGuiEvent");
            Assert.False(PlayerSettingsManager.isSettingOn);
        }

        [Fact]
        public void TheHudFollowsTheStateAndFootstepsSoundAndMark()
        {
            var network = Spawn("stepper");
            GameHost.Wait(0.05f);
            Assert.True(Active("HUD/generalGameplayDashbord"));
            Assert.True(Active("HUD/sitButton"));
            Assert.False(Active("HUD/carDashboardDriver"));
            Assert.False(Active("HUD/characterGetInsideTheCarButton"));

            var label = network.player.transform.Find("usernameTextmesh");
            // With the follow camera off, the camera's 90-degree yaw stays as set, so after one
            // frame the name label must match that rotation to within a degree.
            network.cameraSmoothFollowComponent.enabled = false;
            network.mainCamera.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            GameHost.Wait(0.05f);
            Assert.True(Quaternion.Angle(network.mainCamera.transform.rotation, label.rotation) < 1f);

            network.cameraSmoothFollowComponent.enabled = true;
            // walking on the road: the steps sound and leave no print
            Screen();
            // The stick is held forward for over a second on the road.
            Do("press " + Camera + " onPointerDownJoystick 150,210");
            GameHost.Wait(1.1f);
            string screen = Screen();
            Assert.False(Me(network).onTerrain);
            Assert.Contains("sound  CrossRoadsSceneObjects/alKingChar(Clone): tarmacFootStepSoundFile", screen);
            Assert.DoesNotContain("footprint", screen);
            // a quarter turn to the west, then running onto the sand a few metres away
            Do("press " + Camera + " onPointerDownJoystick 90,150");
            GameHost.Wait(1f);
            Do("press " + Camera + " onPointerDownJoystick 150,245");
            // Reaching the sand can take up to three seconds, and one more second lets the sand
            // steps and a footprint be logged.
            Assert.True(GameHost.WaitUntil(() => Me(network).onTerrain, 3f));
            GameHost.Wait(1f);
            screen = Screen();
            Assert.Contains("on Terrain", screen);
            Assert.Contains("sound  CrossRoadsSceneObjects/alKingChar(Clone): sandFootStepSoundFile", screen);
            Assert.Contains("footprint at (27", screen);
        }
    }
}
