/*
 * Turns one typed command line into simulated player input, physics messages, events from other
 * network players, or a text dump of the screen, and runs the game's frames through GameHost.Wait.
 * Execute splits the line with Split, resolves object paths with Find and player names with Other,
 * then hands off to a helper. Verbs that break out of the switch run one frame afterwards, so
 * their effect is visible before the caller continues. Touch, key and shake input is set before
 * frames run and cleared afterwards, so scripts see it only during those frames. Show reads the
 * state back and clears the AudioSource.played record it lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The typed commands that stand for the player's touches and the physics events.</summary>
    public static class Commands
    {
        /// <summary>
        /// Returned by the default case for any verb that is not matched; the words in capitals are
        /// arguments.
        /// </summary>
        public const string Help = "commands: wait S | show | press OBJECT METHOD [ARG] | click TEXT | type OBJECT TEXT | enter OBJECT OTHER | exit OBJECT OTHER | hit OBJECT OTHER | physics CAR KMH SLIP road|Terrain|air | slide OWNER#N VALUE | touch began|moved|ended X,Y [X,Y ...] | key K | shake N | player NAME [CARCLASS] [PRODUCT IDS] | rpc NAME OBJECT METHOD [ARGS] | leave NAME | car NAME X,Y,Z HEADING SIDESLIP FORWARDSLIP KMH STEER_R STEER_L BRAKE REVERSE HAZARD TANK | drop | pause on|off | quit";

        /// <summary>Runs one command line and returns what it prints.</summary>
        public static string Execute(string line)
        {
            var words = Split(line);
            // A blank line, or one of only spaces, yields no words and returns at once without
            // running a frame.
            if (words.Count == 0) return "";
            string verb = words[0];
            string result = "";
            // Runs before every verb, including show and unknown ones.
            EngineLoop.StartPending();
            switch (verb)
            {
                case "wait":
                    // Wait rounds S to whole frames, so "wait 1" runs 50 frames of 0.02 s;
                    // invariant culture keeps "0.5" readable in any locale.
                    GameHost.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return "";
                case "show":
                    return Show();
                case "press":
                    // The optional fourth word becomes the handler's single argument; without it,
                    // a handler with no parameters is looked for first.
                    result = Press(Find(words[1]), words[2], words.Count > 3 ? words[3] : null);
                    break;
                case "click":
                    GUI.pendingClick = words[1];
                    GameHost.Wait(GameHost.FrameTime);
                    // The value still being set after a frame is taken to mean no button with that
                    // text was drawn; it is cleared so it cannot fire in a later frame.
                    if (GUI.pendingClick != null) { GUI.pendingClick = null; return "no button shows '" + words[1] + "'"; }
                    // one more frame, so that the screen shows what the click did
                    GameHost.Wait(GameHost.FrameTime);
                    return "";
                case "type":
                    // GameObject.Find only returns active objects; when none has an InputField,
                    // the text is queued in GUI.pendingText under the word as given.
                    var target = GameObject.Find(words[1]);
                    var field = target != null ? target.GetComponent<InputField>() : null;
                    if (field != null) field.text = words[2];
                    else GUI.pendingText[words[1]] = words[2];
                    break;
                case "enter":
                case "exit":
                    // Both trigger verbs pass the other object's collider itself, while hit wraps
                    // it in a Collision; in both cases each object hears about the other.
                    result = Collide(Find(words[1]), Find(words[2]), verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", c => c);
                    break;
                case "hit":
                    result = Collide(Find(words[1]), Find(words[2]), "OnCollisionEnter", c => new Collision { collider = c });
                    break;
                case "physics":
                    // For example, "physics Car 72 0.3 road" gives the car 20 m/s forward with
                    // sideways slip 0.3 on each wheel.
                    result = Physics(Find(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), words[4]);
                    break;
                case "slide":
                    GUI.pendingSlider[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
                    GameHost.Wait(GameHost.FrameTime);
                    // Remove returns true only when the queued value is still there after the
                    // frame, which is reported as no such slider; removing it also stops it from
                    // applying later.
                    return GUI.pendingSlider.Remove(words[1]) ? "no slider " + words[1] : "";
                case "touch":
                    // one frame of each finger at its point; a moving finger's movement is from where the last touch left it
                    var phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true);
                    // Each remaining word is "X,Y", one per finger, e.g. "touch moved 100,200
                    // 150,200".
                    var fingers = words.Skip(2).Select(w => w.Split(',')).Select(xy => new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture))).ToArray();
                    // Delta is set only for Moved and only for fingers that the last touch command
                    // also had, e.g. from 100,200 to 110,205 gives (10,5); extra fingers get zero.
                    Input.touches = fingers.Select((at, i) => new Touch { phase = phase, position = at, deltaPosition = phase == TouchPhase.Moved && i < lastFingers.Length ? at - lastFingers[i] : Vector2.zero, deltaTime = GameHost.FrameTime }).ToArray();
                    // Stored for every phase, ended included, so the next moved touch measures
                    // from these points.
                    lastFingers = fingers;
                    GameHost.Wait(GameHost.FrameTime);
                    // Emptied after exactly one frame, so each touch command is a one-frame touch.
                    Input.touches = new Touch[0];
                    return "";
                case "key":
                    // Parsed ignoring case, so "key escape" holds KeyCode.Escape for exactly one
                    // frame.
                    var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    Input.keysHeld.Add(key);
                    GameHost.Wait(GameHost.FrameTime);
                    Input.keysHeld.Remove(key);
                    return "";
                case "shake":
                    for (int i = 0; i < int.Parse(words[1]); i++)
                    {
                        // Even frames push +3 on x and odd frames push -3, so "shake 3" gives +3,
                        // -3, +3 before resetting to zero.
                        Input.acceleration = new Vector3(i % 2 == 0 ? 3f : -3f, 0f, 0f);
                        GameHost.Wait(GameHost.FrameTime);
                    }
                    Input.acceleration = Vector3.zero;
                    return "";
                case "player":
                    // Missing optional words become null, and Player fills in the defaults for
                    // them.
                    result = Player(words[1], words.Count > 2 ? words[2] : null, words.Count > 3 ? words[3] : null);
                    break;
                case "rpc":
                    // Only other players in the room can be senders; the words after the method
                    // name become the RPC's arguments.
                    result = Rpc(Other(words[1]), Find(words[2]), words[3], words.Skip(4).ToList());
                    break;
                case "leave":
                    PhotonNetwork.RemoveRemotePlayer(Other(words[1]));
                    break;
                case "car":
                    // Every word after the name goes to CarUpdate, which expects exactly 11.
                    result = CarUpdate(Other(words[1]), words.Skip(2).ToList());
                    break;
                case "drop":
                    PhotonNetwork.SimulateConnectionLoss(DisconnectCause.DisconnectByServerTimeout);
                    break;
                case "pause":
                    // Any word other than "on" sends false.
                    EngineLoop.SendToAll("OnApplicationPause", words[1] == "on");
                    break;
                case "quit":
                    Application.Quit();
                    // Returns without running the frame that other verbs get.
                    return "";
                default:
                    // Unknown verbs print the usage text and run no frame.
                    return Help;
            }
            // Shared by every verb that breaks out of the switch, so its effect has run once
            // before the result is returned.
            GameHost.Wait(GameHost.FrameTime);
            return result;
        }

        /// <summary>
        /// Kept across commands; it starts empty, so the first moved touch reports zero movement.
        /// </summary>
        static Vector2[] lastFingers = new Vector2[0];

        /// <summary>Words split on spaces; a quoted word may hold spaces.</summary>
        public static List<string> Split(string line)
        {
            var words = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line.Trim())
            {
                // Quote marks toggle quoting and are not kept, but they mark a word as started, so
                // "" yields an empty word; an unclosed quote runs to the end of the line.
                if (c == '"') { quoted = !quoted; any = true; continue; }
                // Runs of spaces outside quotes add nothing, because any is false until a
                // character or quote arrives.
                if (c == ' ' && !quoted) { if (any) words.Add(sb.ToString()); sb.Clear(); any = false; continue; }
                sb.Append(c);
                any = true;
            }
            if (any) words.Add(sb.ToString());
            return words;
        }

        /// <summary>
        /// The active object at the path, as GameObject.Find gives it; where the path matches objects of more than
        /// one player, the local player's, as physics would touch the collider that is there.
        /// </summary>
        static GameObject Find(string path)
        {
            // The leading slash is trimmed off the parts but read from the original path as the
            // rooted flag, so "/Canvas/Button" gives [Canvas, Button] and rooted is true.
            var parts = path.Trim('/').Split('/');
            var matches = EngineLoop.AllObjects().Where(g => g.activeInHierarchy && At(g.transform, parts, parts.Length - 1, path.StartsWith("/"))).ToList();
            if (matches.Count == 0) throw new ArgumentException("no active object '" + path + "'");
            // The owner is the ownerId of the nearest PhotonView on the object or above it;
            // objects with none count as owner 0.
            Func<GameObject, int> owner = g => { var view = g.GetComponentInParent<PhotonView>(); return view == null ? 0 : view.ownerId; };
            // With a single owner among the matches, GameObject.Find's own choice is returned, so
            // duplicate paths resolve the way the engine resolves them.
            if (matches.Select(owner).Distinct().Count() == 1) return GameObject.Find(path);
            // The first match owned by the local player's ID is returned.
            var mine = matches.FirstOrDefault(g => owner(g) == PhotonNetwork.player.ID);
            if (mine == null) throw new ArgumentException("'" + path + "' is ambiguous: it matches objects of more than one player, none of them yours");
            return mine;
        }

        /// <summary>Whether the object and its parents carry the path's names, the last part on the object.</summary>
        static bool At(Transform t, string[] parts, int i, bool rooted)
        {
            // Matching starts at the object with the last part and moves to its parent for each
            // earlier part; names compare exactly.
            if (t.name != parts[i]) return false;
            // An unrooted path may sit below any ancestors, while a rooted path needs its first
            // part at the top of the hierarchy.
            if (i == 0) return !rooted || t.parent == null;
            return t.parent != null && At(t.parent, parts, i - 1, rooted);
        }

        /// <summary>Another player of the room, by name.</summary>
        static PhotonPlayer Other(string name)
        {
            // The first other player whose name matches exactly, case included.
            var other = PhotonNetwork.otherPlayers.FirstOrDefault(p => p.name == name);
            if (other == null) throw new ArgumentException("no player '" + name + "' in the room");
            return other;
        }

        static string ProductId(string className)
        {
            // An unknown class and a class that is not a product both give null here, and both
            // lead to the same error.
            var product = ScriptableObject.CreateInstance(className) as TellenoProduct;
            if (product == null) throw new ArgumentException("no product class '" + className + "'");
            return product.productID;
        }

        /// <summary>
        /// Another player joins with the properties its own client sets, and spawns its car and character at the
        /// spawn point the game's search gives, as its client would; for one already in the room the given
        /// properties change.
        /// </summary>
        static string Player(string name, string carClass, string productIds)
        {
            // Holds only the properties given, so an existing player changes just those.
            var props = new ExitGames.Client.Photon.Hashtable();
            if (carClass != null) props["equippedCar"] = ProductId(carClass);
            if (productIds != null) props[Hashtable_strings.hashtableEquipedProductsString] = productIds;
            var known = PhotonNetwork.otherPlayers.FirstOrDefault(p => p.name == name);
            if (known != null)
            {
                // A player already in the room only gets its properties updated; nothing is
                // spawned for it.
                PhotonNetwork.SetRemotePlayerProperties(known, props);
                return "";
            }
            if (!PhotonNetwork.inRoom) return "not in a room";
            // the defaults of the catalogue the game holds
            var defaults = UnityEngine.Object.FindObjectOfType<TellenoProducts>().list.Where(p => p.productGameobjectStruct.isDefualt).ToList();
            if (carClass == null)
            {
                // The class name of the first default car serves both as the product class and as
                // the prefab name for RemoteInstantiate.
                carClass = defaults.OfType<allCars_1>().First().GetType().Name;
                props["equippedCar"] = ProductId(carClass);
            }
            // Set only for newly joining players.
            props["drift"] = 0;
            // The IDs of the default products, comma-separated in the catalogue's order.
            if (productIds == null) props[Hashtable_strings.hashtableEquipedProductsString] = string.Join(",", defaults.Select(p => p.productID));
            var other = PhotonNetwork.AddRemotePlayer(name, props);
            if (other == null) return "the room is full or closed";
            var network = UnityEngine.Object.FindObjectOfType<hagwallaNetworkManager>();
            // Without a network manager in the scene, the player spawns at the origin.
            var at = network != null ? network.testNewPoint(0f, 0f, 2770f, 1411f, 2800f, 1339f) : Vector3.zero;
            PhotonNetwork.RemoteInstantiate(other, carClass, at, Quaternion.identity);
            // The character spawns 1.5 units along -x from the car, and both objects are owned by
            // the new player.
            PhotonNetwork.RemoteInstantiate(other, Prefabs.Character.name, at - new Vector3(1.5f, 0f, 0f), Quaternion.identity);
            return "";
        }

        /// <summary>Another player calls an RPC on the object's PhotonView, as its client would; the arguments take the RPC's types.</summary>
        static string Rpc(PhotonPlayer sender, GameObject go, string method, List<string> args)
        {
            // The PhotonView must be on the object itself, not on a parent.
            var view = go.GetComponent<PhotonView>();
            if (view == null) return "no PhotonView on '" + go.name + "'";
            // The first method, in component order, with this name, the PunRPC attribute, and as
            // many parameters besides PhotonMessageInfo as there are words.
            var rpc = go.GetComponents<MonoBehaviour>().SelectMany(mb => mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .FirstOrDefault(m => m.Name == method && m.IsDefined(typeof(PunRPC), true) && m.GetParameters().Count(p => p.ParameterType != typeof(PhotonMessageInfo)) == args.Count);
            if (rpc == null) return "no RPC " + method + " of " + args.Count + " arguments on '" + go.name + "'";
            var ps = rpc.GetParameters();
            // The i-th word is converted to the i-th parameter's type.
            PhotonNetwork.RemotePlayerRpc(sender, view.viewID, method, args.Select((a, i) => Convert(a, ps[i].ParameterType)).ToArray());
            return "";
        }

        static Vector3 Vector(string xyz)
        {
            // "1,2,3" gives (1,2,3), read with invariant culture.
            var v = xyz.Split(',').Select(f => float.Parse(f, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }

        /// <summary>What another player's Car_Move and GasTank write in one update, in their order, reaches its car here.</summary>
        static string CarUpdate(PhotonPlayer owner, List<string> v)
        {
            // The first car whose PhotonView that player owns.
            var car = EngineLoop.AllObjects().Select(g => g.GetComponent<Car_Move>()).FirstOrDefault(c => c != null && c.photonView.ownerId == owner.ID);
            if (car == null) return "'" + owner.name + "' has no car";
            // Any other word count returns the usage text and sends nothing.
            if (v.Count != 11) return "car NAME X,Y,Z HEADING SIDESLIP FORWARDSLIP KMH STEER_R STEER_L BRAKE REVERSE HAZARD TANK";
            Func<string, float> f = x => float.Parse(x, CultureInfo.InvariantCulture);
            // The values go in this order: position; a rotation about Y only; sideslip; forward
            // slip; km/h as an int; right and left steer; brake, reverse and hazard as booleans;
            // and the tank as an int.
            car.photonView.ReceiveSerialized(owner, new object[] { Vector(v[0]), Quaternion.Euler(0f, f(v[1]), 0f), f(v[2]), f(v[3]), int.Parse(v[4]), f(v[5]), f(v[6]),
                bool.Parse(v[7]), bool.Parse(v[8]), bool.Parse(v[9]), int.Parse(v[10]) });
            return "";
        }

        /// <summary>Calls the handler as a Button or EventTrigger wired in the Inspector does; "onClick" taps a Button.</summary>
        public static string Press(GameObject go, string method, string arg)
        {
            // On an object with a Button, onClick taps the button; without one, a method named
            // onClick is searched for.
            if (method == "onClick" && go.GetComponent<Button>() != null)
            {
                go.GetComponent<Button>().Press();
                return "";
            }
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                // The first method matching the argument count is taken, else a one-parameter
                // BaseEventData handler, so "press Obj OnPointerDown" finds an EventTrigger-style
                // handler without an argument.
                var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
                    ?? mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1 && typeof(BaseEventData).IsAssignableFrom(x.GetParameters()[0].ParameterType));
                if (m == null) continue;
                var ps = m.GetParameters();
                // When there is no argument and the parameter is event data, Convert gets null and
                // returns a PointerEventData at the default position.
                object[] args = ps.Length == 0 ? new object[0] : new[] { Convert(arg, ps[0].ParameterType) };
                var r = m.Invoke(mb, args);
                var routine = r as System.Collections.IEnumerator;
                // A returned IEnumerator is started as a coroutine on the script, so it runs over
                // the following frames.
                if (routine != null) mb.StartCoroutine(routine);
                // Only the first script with a matching method is called.
                return "";
            }
            return "no script on '" + go.name + "' has " + method;
        }

        static object Convert(string arg, Type type)
        {
            // Any BaseEventData parameter gets a PointerEventData; an argument "X,Y" becomes its
            // position.
            if (typeof(BaseEventData).IsAssignableFrom(type))
            {
                var e = new PointerEventData();
                if (arg != null)
                {
                    var xy = arg.Split(',');
                    e.position = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                }
                return e;
            }
            // Here enum names must match case, unlike in touch and key.
            if (type.IsEnum) return Enum.Parse(type, arg);
            // Other types go through ChangeType with invariant culture, e.g. "1.5" to float or
            // "true" to bool.
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Each object's scripts get the message about the other's collider: a trigger message, or a collision.</summary>
        static string Collide(GameObject go, GameObject other, string message, Func<Collider, object> about)
        {
            // A missing collider is replaced by a BoxCollider that stays on the object, so each
            // side has a collider to report.
            var otherCollider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
            var ownCollider = go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>();
            // The first object's scripts get the other's collider, and the other's scripts get the
            // first object's.
            foreach (var mb in go.GetComponents<MonoBehaviour>()) Messages.send(mb, message, about(otherCollider));
            foreach (var mb in other.GetComponents<MonoBehaviour>()) Messages.send(mb, message, about(ownCollider));
            return "";
        }

        /// <summary>What the physics would report for a car: its speed ahead in km/h, its wheels' sideways slip, and the ground ("road", "Terrain" or "air").</summary>
        public static string Physics(GameObject car, float kmh, float slip, string surface)
        {
            // km/h divided by 3.6 gives m/s: 90 km/h becomes 25 m/s along the car's forward axis.
            car.GetComponent<Rigidbody>().velocity = car.transform.forward * (kmh / 3.6f);
            // Ground is looked up by a fixed path; "air" leaves it null.
            var ground = surface == "air" ? null : GameObject.Find("CrossRoadsSceneObjects/map/" + surface);
            if (surface != "air" && ground == null) return "no ground '" + surface + "'";
            foreach (var wheel in car.GetComponentsInChildren<WheelCollider>())
                wheel.groundHit = ground == null ? (WheelHit?)null : new WheelHit { collider = ground.GetComponent<Collider>(), sidewaysSlip = slip, point = wheel.transform.position };
            return "";
        }

        /// <summary>
        /// Gives the full name path, e.g. "Canvas/Panel/Text", the same form that Find accepts.
        /// </summary>
        static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

        static string OwnerName(PhotonView view) { return view.owner == null ? "?" : view.owner.name; }

        static string Lights(Car_Move car)
        {
            var lights = car.GetComponent<CarLightManager>();
            // Only the left brake, right reverse and left front flash components are read, e.g.
            // "lights brake hazard" or "lights off".
            var on = new[] { lights.LBrakeLightComponent.enabled ? "brake" : null, lights.RReverseLightComponent.enabled ? "reverse" : null, lights.LFrontFlashLightComponent.enabled ? "hazard" : null }.Where(l => l != null);
            return "lights " + (on.Any() ? string.Join(" ", on) : "off");
        }

        /// <summary>What the screen holds: the active uGUI texts, fields and buttons, and what OnGUI drew in the last frame.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            var scene = SceneManager.GetActiveScene();
            sb.AppendLine("scene " + scene.buildIndex + " (" + scene.name + ")");
            foreach (var go in EngineLoop.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                // A panel is an active direct child of a Canvas that has neither a Graphic nor a
                // Selectable.
                if (go.transform.parent != null && go.transform.parent.GetComponent<Canvas>() != null && go.GetComponent<Graphic>() == null && go.GetComponent<Selectable>() == null)
                    sb.AppendLine("panel  " + PathOf(go.transform));
                foreach (var c in go.GetComponents<Component>())
                {
                    var text = c as Text;
                    // Blank texts are skipped, and an alpha below 0.01 is marked as faded out.
                    if (text != null && text.text.Trim().Length > 0) sb.AppendLine("text   " + PathOf(go.transform) + ": " + text.text + (text.canvasRenderer.GetAlpha() < 0.01f ? " (faded out)" : ""));
                    var field = c as InputField;
                    if (field != null) sb.AppendLine("field  " + PathOf(go.transform) + ": " + field.text + (field.interactable ? "" : " (not interactable)"));
                    var button = c as Button;
                    if (button != null) sb.AppendLine("button " + PathOf(go.transform) + (button.interactable ? "" : " (not interactable)"));
                }
            }
            // One line for each network-instantiated view whose viewID equals its instantiationId;
            // scene views are left out.
            foreach (var view in EngineLoop.AllObjects().Select(g => g.GetComponent<PhotonView>()).Where(v => v != null && !v.isSceneView && v.viewID == v.instantiationId))
                sb.AppendLine("player " + view.name + " of " + OwnerName(view) + " at " + view.transform.position);
            foreach (var car in EngineLoop.AllObjects().Select(g => g.GetComponent<Car_Move>()).Where(c => c != null && c.gameObject.activeInHierarchy))
            {
                var view = car.photonView;
                // A car with a local driver gets full details and another player's car gets a
                // summary; a car of mine without a local driver gets no car line.
                if (car.hasLocalDriver)
                    sb.AppendLine("car    " + car.name + ": " + car.currentSpeed + " km/h, gas state " + car.GAS_STATE + ", steer " + car.FL_wheel.steerAngle
                        + ", motor torque " + car.FL_wheel.motorTorque + ", rear brake " + car.RL_wheel.brakeTorque + ", tank " + car.carGasTankComponent.gasTank
                        + ", rotation " + car.transform.eulerAngles + ", " + Lights(car));
                else if (!view.isMine)
                    sb.AppendLine("car    " + car.name + " of " + OwnerName(view) + ": at " + car.transform.position + ", heading " + Mathf.Round(car.transform.eulerAngles.y)
                        + ", " + car.currentSpeed + " km/h, steer " + car.FL_wheel.steerAngle + ", tank " + car.carGasTankComponent.gasTank + ", " + Lights(car));
                // Lists the values the local car's view last serialized, if any.
                if (view.isMine && view.lastSerialized != null) sb.AppendLine("sent   " + car.name + ": " + string.Join(", ", view.lastSerialized));
                var signal = car.GetComponentInChildren<HagwallaCarMapSignal>();
                if (signal != null && signal.rend != null && signal.rend.material.mainTexture != null) sb.AppendLine("signal " + car.name + ": " + signal.rend.material.mainTexture.name);
            }
            foreach (var body in EngineLoop.AllObjects().Select(g => g.GetComponent<charController>()).Where(c => c != null && c.gameObject.activeInHierarchy))
            {
                var animator = body.characterReference.AnimationClass.charAnimator;
                // Normalized time is printed with two decimals in invariant culture.
                string moves = "heading " + Mathf.Round(body.transform.eulerAngles.y) + ", animation " + animator.currentState + " " + animator.normalizedTime.ToString("0.00", CultureInfo.InvariantCulture);
                // The local character shows its ground; others show their position, network state
                // and seat view.
                if (body.photonView.isMine) sb.AppendLine("me     " + body.name + ": " + moves + ", on " + (body.characterReference.onTerrain ? "Terrain" : "road"));
                else sb.AppendLine("char   " + body.name + " of " + OwnerName(body.photonView) + ": at " + body.transform.position + ", " + moves
                    + ", state " + body.networkPlayerState + ", seat view " + body.photonViewIdOfTheSeatCharIsUsingNetwork);
            }
            // Plays are grouped by object path and clip name, so three plays of one clip print
            // once as "(3 times)".
            foreach (var sound in AudioSource.played.GroupBy(p => PathOf(p.Key.transform) + ": " + (p.Value == null ? "no clip" : p.Value.name)))
                sb.AppendLine("sound  " + sound.Key + (sound.Count() > 1 ? " (" + sound.Count() + " times)" : ""));
            // Cleared, so the next show lists only sounds played after this one.
            AudioSource.played.Clear();
            // Footprints are found by the prefab name plus "(Clone)", the name that instantiated
            // copies carry.
            foreach (var footprint in EngineLoop.AllObjects().Where(g => g.name == Prefabs.Footprint.name + "(Clone)"))
                sb.AppendLine("footprint at " + footprint.transform.position);
            // Only particle systems that are playing, and only on active objects.
            foreach (var particles in EngineLoop.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<ParticleSystem>()).Where(p => p.isPlaying))
                sb.AppendLine("particles " + PathOf(particles.transform) + " playing");
            foreach (var camera in Camera.allCameras)
                sb.AppendLine("camera " + PathOf(camera.transform) + " at " + camera.transform.position + ", heading " + Mathf.Round(camera.transform.eulerAngles.y) + ", field of view " + camera.fieldOfView);
            foreach (var r in GUI.lastFrame) sb.AppendLine("gui    " + r);
            foreach (var rpc in PhotonNetwork.sentRpcs) sb.AppendLine("rpc    " + rpc + " (" + string.Join(", ", rpc.args) + ")");
            // TrimEnd drops the newline after the last line.
            return sb.ToString().TrimEnd();
        }
    }
}
