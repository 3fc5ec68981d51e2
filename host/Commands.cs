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
        public const string Help = "commands: wait S | show | press OBJECT METHOD [ARG] | click TEXT | type OBJECT TEXT | enter OBJECT OTHER | exit OBJECT OTHER | physics CAR KMH SLIP road|Terrain|air | slide OWNER#N VALUE | touch began|moved|ended X,Y | key K | shake N | player NAME | quit";

        /// <summary>Runs one command line and returns what it prints.</summary>
        public static string Execute(string line)
        {
            var words = Split(line);
            if (words.Count == 0) return "";
            string verb = words[0];
            string result = "";
            EngineLoop.StartPending();
            switch (verb)
            {
                case "wait":
                    GameHost.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return "";
                case "show":
                    return Show();
                case "press":
                    result = Press(Find(words[1]), words[2], words.Count > 3 ? words[3] : null);
                    break;
                case "click":
                    GUI.pendingClick = words[1];
                    GameHost.Wait(GameHost.FrameTime);
                    if (GUI.pendingClick != null) { GUI.pendingClick = null; return "no button shows '" + words[1] + "'"; }
                    // one more frame, so that the screen shows what the click did
                    GameHost.Wait(GameHost.FrameTime);
                    return "";
                case "type":
                    var target = GameObject.Find(words[1]);
                    var field = target != null ? target.GetComponent<InputField>() : null;
                    if (field != null) field.text = words[2];
                    else GUI.pendingText[words[1]] = words[2];
                    break;
                case "enter":
                case "exit":
                    result = Trigger(Find(words[1]), Find(words[2]), verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
                    break;
                case "physics":
                    result = Physics(Find(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), words[4]);
                    break;
                case "slide":
                    GUI.pendingSlider[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
                    GameHost.Wait(GameHost.FrameTime);
                    return GUI.pendingSlider.Remove(words[1]) ? "no slider " + words[1] : "";
                case "touch":
                    var at = words[2].Split(',');
                    Input.touches = new[] { new Touch { phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true), position = new Vector2(float.Parse(at[0], CultureInfo.InvariantCulture), float.Parse(at[1], CultureInfo.InvariantCulture)) } };
                    GameHost.Wait(GameHost.FrameTime);
                    Input.touches = new Touch[0];
                    return "";
                case "key":
                    var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    Input.keysHeld.Add(key);
                    GameHost.Wait(GameHost.FrameTime);
                    Input.keysHeld.Remove(key);
                    return "";
                case "shake":
                    for (int i = 0; i < int.Parse(words[1]); i++)
                    {
                        Input.acceleration = new Vector3(i % 2 == 0 ? 3f : -3f, 0f, 0f);
                        GameHost.Wait(GameHost.FrameTime);
                    }
                    Input.acceleration = Vector3.zero;
                    return "";
                case "player":
                    result = PhotonNetwork.AddRemotePlayer(words[1], null) == null ? "not in a room" : "";
                    break;
                case "quit":
                    Application.Quit();
                    return "";
                default:
                    return Help;
            }
            GameHost.Wait(GameHost.FrameTime);
            return result;
        }

        /// <summary>Words split on spaces; a quoted word may hold spaces.</summary>
        public static List<string> Split(string line)
        {
            var words = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line.Trim())
            {
                if (c == '"') { quoted = !quoted; any = true; continue; }
                if (c == ' ' && !quoted) { if (any) words.Add(sb.ToString()); sb.Clear(); any = false; continue; }
                sb.Append(c);
                any = true;
            }
            if (any) words.Add(sb.ToString());
            return words;
        }

        static GameObject Find(string path)
        {
            var go = GameObject.Find(path);
            if (go == null) throw new ArgumentException("no active object '" + path + "'");
            return go;
        }

        /// <summary>Calls the handler as a Button or EventTrigger wired in the Inspector does; "onClick" taps a Button.</summary>
        public static string Press(GameObject go, string method, string arg)
        {
            if (method == "onClick" && go.GetComponent<Button>() != null)
            {
                go.GetComponent<Button>().Press();
                return "";
            }
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
                    ?? mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1 && typeof(BaseEventData).IsAssignableFrom(x.GetParameters()[0].ParameterType));
                if (m == null) continue;
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? new object[0] : new[] { Convert(arg, ps[0].ParameterType) };
                var r = m.Invoke(mb, args);
                var routine = r as System.Collections.IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
                return "";
            }
            return "no script on '" + go.name + "' has " + method;
        }

        static object Convert(string arg, Type type)
        {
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
            if (type.IsEnum) return Enum.Parse(type, arg);
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        static string Trigger(GameObject go, GameObject other, string message)
        {
            var otherCollider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
            var ownCollider = go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>();
            foreach (var mb in go.GetComponents<MonoBehaviour>()) Messages.send(mb, message, otherCollider);
            foreach (var mb in other.GetComponents<MonoBehaviour>()) Messages.send(mb, message, ownCollider);
            return "";
        }

        /// <summary>What the physics would report for a car: its speed ahead in km/h, its wheels' sideways slip, and the ground ("road", "Terrain" or "air").</summary>
        public static string Physics(GameObject car, float kmh, float slip, string surface)
        {
            car.GetComponent<Rigidbody>().velocity = car.transform.forward * (kmh / 3.6f);
            var ground = surface == "air" ? null : GameObject.Find("CrossRoadsSceneObjects/map/" + surface);
            if (surface != "air" && ground == null) return "no ground '" + surface + "'";
            foreach (var wheel in car.GetComponentsInChildren<WheelCollider>())
                wheel.groundHit = ground == null ? (WheelHit?)null : new WheelHit { collider = ground.GetComponent<Collider>(), sidewaysSlip = slip, point = wheel.transform.position };
            return "";
        }

        static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

        /// <summary>What the screen holds: the active uGUI texts, fields and buttons, and what OnGUI drew in the last frame.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            var scene = SceneManager.GetActiveScene();
            sb.AppendLine("scene " + scene.buildIndex + " (" + scene.name + ")");
            foreach (var go in EngineLoop.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go.transform.parent != null && go.transform.parent.GetComponent<Canvas>() != null && go.GetComponent<Graphic>() == null && go.GetComponent<Selectable>() == null)
                    sb.AppendLine("panel  " + PathOf(go.transform));
                foreach (var c in go.GetComponents<Component>())
                {
                    var text = c as Text;
                    if (text != null && text.text.Trim().Length > 0) sb.AppendLine("text   " + PathOf(go.transform) + ": " + text.text + (text.canvasRenderer.GetAlpha() < 0.01f ? " (faded out)" : ""));
                    var field = c as InputField;
                    if (field != null) sb.AppendLine("field  " + PathOf(go.transform) + ": " + field.text + (field.interactable ? "" : " (not interactable)"));
                    var button = c as Button;
                    if (button != null) sb.AppendLine("button " + PathOf(go.transform) + (button.interactable ? "" : " (not interactable)"));
                }
            }
            foreach (var view in EngineLoop.AllObjects().Select(g => g.GetComponent<PhotonView>()).Where(v => v != null && !v.isSceneView && v.viewID == v.instantiationId))
                sb.AppendLine("player " + view.name + " of " + (view.owner == null ? "?" : view.owner.name) + " at " + view.transform.position);
            foreach (var car in EngineLoop.AllObjects().Select(g => g.GetComponent<Car_Move>()).Where(c => c != null && c.hasLocalDriver))
                sb.AppendLine("car    " + car.name + ": " + car.currentSpeed + " km/h, gas state " + car.GAS_STATE + ", steer " + car.FL_wheel.steerAngle
                    + ", motor torque " + car.FL_wheel.motorTorque + ", rear brake " + car.RL_wheel.brakeTorque + ", tank " + car.carGasTankComponent.gasTank);
            foreach (var r in GUI.lastFrame) sb.AppendLine("gui    " + r);
            foreach (var rpc in PhotonNetwork.sentRpcs) sb.AppendLine("rpc    " + rpc + " (" + string.Join(", ", rpc.args) + ")");
            return sb.ToString().TrimEnd();
        }
    }
}
