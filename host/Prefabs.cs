using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
    /// <summary>The prefabs PhotonNetwork.Instantiate builds by name: a car for each car class, and the character.</summary>
    public static class Prefabs
    {
        /// <summary>The character prefab's template, as the network manager's alKingChar field holds it.</summary>
        public static GameObject Character;

        /// <summary>The footprint the character leaves on sand (blank art).</summary>
        public static GameObject Footprint;

        /// <summary>The quad bike the shake spawns; its "biker" child is the camera's target.</summary>
        public static GameObject QuadBike;

        /// <summary>The equipment slots of the character: the categories that hold wearable items.</summary>
        static string[] Slots()
        {
            // One slot per category of wearable: the distinct base-type names of every product
            // that is not a car. Each call reads the catalogue afresh.
            return Scenes.Catalogue().Where(p => !(p is allCars_1)).Select(p => p.GetType().BaseType.Name).Distinct().ToArray();
        }

        public static void Register()
        {
            // Footprint is built before the character, whose builder hands it to the trail
            // instantiator.
            Footprint = EngineLoop.BuildPrefab(() => Obj<MeshRenderer>("footprint").gameObject);
            Character = EngineLoop.BuildPrefab(BuildCharacter);
            QuadBike = EngineLoop.BuildPrefab(BuildQuadBike);
            // The templates above are built once for the scene's fields. The same builders are
            // registered here, so each network instantiate builds a fresh copy.
            PhotonNetwork.RegisterPrefab(QuadBike.name, BuildQuadBike);
            PhotonNetwork.RegisterPrefab(Character.name, BuildCharacter);
            foreach (var car in Scenes.Catalogue().OfType<allCars_1>())
            {
                string name = car.GetType().Name;
                // Registered under the car's class name, which is the name Player passes to
                // RemoteInstantiate.
                PhotonNetwork.RegisterPrefab(name, () => BuildCar(name));
            }
        }

        static GameObject BuildCharacter()
        {
            var root = Obj("alKingChar");
            var slots = Obj("slots", root.transform);
            foreach (var slot in Slots()) Obj<MeshRenderer>(slot, slots.transform);
            var label = Obj<TextMesh>("usernameTextmesh", root.transform);
            Obj("cameraTarget", root.transform);
            Add<TellenoBillboard>(label.gameObject);
            Obj<Camera>("internalCamera", root.transform).enabled = false;
            Add<SwitchCamera>(root);
            Add<TellenoCharacterSound>(root).footStepAudioSource = Add<AudioSource>(root);
            var footprints = Add<characterTrailRendererInstantiator>(root);
            footprints.rightFootPrefab = Footprint;
            footprints.leftFootPrefab = Footprint;
            footprints.rightFootHolder = Obj("rightFootHolder", root.transform);
            footprints.leftFootHolder = Obj("leftFootHolder", root.transform);
            Add<animationEventHandler>(root);
            Add<CharacterController>(root);
            // the animator starts in the controller's entry state
            var animator = Add<Animator>(root);
            animator.runtimeAnimatorController = CharacterAnimations();
            // Set to idle by hand, the same as the first state added below.
            animator.currentState = animationNames.idle();
            Add<TellenoCharAnimation>(root).charAnimator = animator;
            var view = Add<PhotonView>(root);
            // charController is the component this view streams.
            view.observed = Add<charController>(root);
            Add<PhotonAnimatorView>(root);
            Add<TellenoCharacter>(root);
            Add<playerCharacterSetUp>(root);
            Add<AudioListener>(root);
            Inspector.Fill(Inspector.Tree(root), root.transform);
            return root;
        }

        /// <summary>
        /// The character's controller: each state's clip length (s), root-motion speed (m/s), where a clip that
        /// does not loop goes, and its step events; then which bool parameter leads from which states to which.
        /// </summary>
        static RuntimeAnimatorController CharacterAnimations()
        {
            var controller = new RuntimeAnimatorController();
            RuntimeAnimatorController.State State(string name, float length, float speed, string next, params string[] events)
            {
                // A state with no next state loops; one with a next state goes there when its clip
                // ends.
                var state = new RuntimeAnimatorController.State { name = name, length = length, speed = speed, loop = next == null, next = next };
                state.events = events.Select(e => e.Split('@')).Select(e => new KeyValuePair<float, string>(float.Parse(e[1], CultureInfo.InvariantCulture), e[0])).ToArray();
                controller.states.Add(state);
                return state;
            }
            State("idle", 2f, 0f, null);
            State("walking", 1f, 1.5f, null, "walkFootStepSound@0.25", "leftFootTrailRenderer@0.25", "walkFootStepSound@0.75", "rightFootTrailRenderer@0.75");
            State("running", 0.7f, 4.5f, null, "runFootStepSound@0.25", "leftFootTrailRenderer@0.25", "runFootStepSound@0.75", "rightFootTrailRenderer@0.75");
            // A negative speed moves the root backwards.
            State("running_backward", 0.8f, -3f, null, "runBackwardFootStepSound@0.25", "runBackwardFootStepSound@0.75");
            State("run_to_stop", 0.5f, 1f, "idle");
            State("jump", 1f, 4.5f, "running", "runLandingFootStepSound@0.9");
            State("jump_1", 1f, 1.5f, "walking", "walkLandingFootStepSound@0.9");
            State("jump_backward", 1f, -3f, "running_backward", "runBackwardLandingFootStepSound@0.9");
            State("jumping", 1.2f, 0f, "idle", "idleLandingFootStepSound@0.9");
            foreach (var seated in new[] { "driving", "sitting_idle", "sitting_idle_1", "sitting_idle_2", "Male_Sitting_Pose" }) State(seated, 2f, 0f, null);
            var onFoot = new[] { "idle", "walking", "running", "running_backward", "run_to_stop", "sitting_idle_1", "sitting_idle_2", "Male_Sitting_Pose" };
            // Each bool parameter leads to its state from any on-foot state, the sitting poses
            // included. "driving", "sitting_idle" and the jump states are not the target of any of
            // these.
            foreach (var p in new[] { "idle:idle", "walk:walking", "run:running", "runBackward:running_backward", "sitting_idle_1:sitting_idle_1", "sitting_idle_2:sitting_idle_2", "Male_Sitting_Pose:Male_Sitting_Pose" })
                controller.transitions.Add(new RuntimeAnimatorController.Transition { from = onFoot, parameter = p.Split(':')[0], to = p.Split(':')[1] });
            // Jumping is reached only from idle.
            controller.transitions.Add(new RuntimeAnimatorController.Transition { from = new[] { "idle" }, parameter = "jump", to = "jumping" });
            return controller;
        }

        static GameObject BuildQuadBike()
        {
            var root = Obj("quadBike");
            Add<PhotonView>(root);
            Obj("biker", root.transform).tag = "biker";
            return root;
        }

        static GameObject BuildCar(string name)
        {
            var root = Obj(name);
            root.tag = "iamacar";
            // the car body's own drag, which it keeps while it has fuel
            Add<Rigidbody>(root).drag = 0.1f;
            var view = Add<PhotonView>(root);
            var car = Add<Car_Move>(root);
            car.engineSound = Audio(Obj("engineSound", root.transform), "engineSound");
            var tank = Add<GasTank>(root);
            tank.tagMeAsPlayerCarToGetSomeFuelifIsMine = root;
            Add<BoxCollider>(root);
            // Car_Move is observed before GasTank, the order CarUpdate's stream follows, with the
            // tank last.
            view.ObservedComponents.Add(car);
            view.ObservedComponents.Add(tank);
            Add<CarLightManager>(root);
            Obj<HagwallaCarMapSignal>("mapSignal", root.transform).gameObject.AddComponent<MeshRenderer>();
            var seats = Obj("seats", root.transform);
            // Four seats, each with its own PhotonView and trigger box and each pointing at this
            // car's Car_Move.
            for (int i = 1; i <= 4; i++)
            {
                var seat = Obj("carSeat_" + i, seats.transform);
                Add<BoxCollider>(seat).isTrigger = true;
                Add<PhotonView>(seat);
                var identifier = Add<carSeatIdentifier>(seat);
                identifier.carMoveComponent = car;
                identifier.seat = Obj("seat", seat.transform);
                identifier.positionOutside = Obj("positionOutside", seat.transform);
            }
            // the seats' references are all set above; the rest is filled as the prefab holds it
            Inspector.Fill(Inspector.Tree(root).Where(g => g.GetComponent<carSeatIdentifier>() == null), Inspector.Tree(root), root.transform, root.transform, new string[0]);
            return root;
        }
    }
}
