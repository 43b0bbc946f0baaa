// Stand-in for the player and the device: builds a scene, then turns typed commands into taps, animation
// events, triggers, tilts, shakes and keys, and shows the scene as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Starts scene args[0] (0 without it) and reads commands from standard input until it ends.</summary>
        public static void Run(string[] args, Action<int> scenes)
        {
            Start(scenes, args.Length > 0 ? int.Parse(args[0]) : 0);
            string line;
            while ((line = Console.ReadLine()) != null)
                Do(line);
        }

        public static void Start(Action<int> scenes, int scene)
        {
            Input.held.Clear();
            Input.down.Clear();
            Input.acceleration = new Vector3();
            Input.gyro = new Gyroscope();
            Engine.Load(scenes, scene);
            Engine.Frame();
        }

        public static void Do(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                    Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
            }
        }

        static void Command(string[] w)
        {
            switch (w[0])
            {
                case "wait":
                    // Time moves only in whole frames of Engine.FrameTime, with the wait rounded
                    // to the nearest count, whereas the Unity player runs frames in real time.
                    Frames((int)Math.Round(Number(w[1]) / Engine.FrameTime));
                    break;
                case "tap":
                    // A tap here just sends SetActivity to the object and runs one frame, while
                    // the Unity player goes through touch input instead.
                    Find(w[1]).SendMessage("SetActivity");
                    Engine.Frame();
                    break;
                case "send":
                    Find(w[1]).SendMessage(w[2], w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : w[3]);
                    Engine.Frame();
                    break;
                case "enter":
                    Transform trigger = Find(w[1]);
                    foreach (Transform item in Find(w[2]).Cast<Transform>().Take(int.Parse(w[3])).ToArray())
                        trigger.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
                    Engine.Frame();
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
                    Input.gyro.gravity = Input.acceleration;
                    break;
                case "shake":
                    Input.gyro.userAcceleration = new Vector3(Number(w[1]), Number(w[2]), 0);
                    Engine.Frame();
                    Input.gyro.userAcceleration = new Vector3();
                    break;
                case "gyro":
                    Input.gyro.present = w[1] == "on" ? true : w[1] == "off" ? false : throw new ArgumentException("on or off");
                    Input.gyro.enabled = Input.gyro.enabled; // without a gyroscope it goes off
                    break;
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(w[1]);
                    Input.held.Add(key);
                    Input.down.Add(key);
                    Engine.Frame();
                    Input.down.Clear();
                    Frames((int)Math.Round((w.Length > 2 ? Number(w[2]) : 0) / Engine.FrameTime) - 1);
                    Input.held.Clear();
                    break;
                case "show":
                    if (w.Length > 1)
                        Show(Find(string.Join(" ", w.Skip(1))), 0);
                    else
                        foreach (Transform root in Engine.roots.ToArray())
                            if (root.gameObject.activeSelf)
                                Show(root, 0);
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        }

        static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Engine.Frame();
        }

        /// <summary>The object at a path of names from a root, such as ui/home/play.</summary>
        public static Transform Find(string path)
        {
            string[] names = path.Split('/');
            Transform t = Engine.roots.Find(r => r.name == names[0]);
            foreach (string name in names.Skip(1))
                t = t?.Find(name);
            return t ?? throw new ArgumentException("no object " + path);
        }

        static void Show(Transform t, int depth)
        {
            string line = new string(' ', 2 * depth) + t.name;
            if (Distance(t.localPosition) > 0.001f)
                line += " at " + Format(t.localPosition);
            if (Distance(t.localEulerAngles) > 0.001f)
                line += " turned " + Format(t.localEulerAngles);
            if (t.GetComponent<Text>() is Text text)
                line += " text \"" + text.text + "\"";
            if (t.GetComponent<Image>()?.sprite is Sprite sprite)
                line += " sprite " + sprite.name;
            if (t.GetComponent<Animator>()?.state is string state)
                line += " anim " + state;
            if (t.GetComponent<AudioSource>() is AudioSource sound && sound.plays > 0)
                line += " sound " + sound.last?.name + " x" + sound.plays;
            Console.WriteLine(line);
            foreach (Transform child in t.children)
                if (child.gameObject.activeSelf)
                    Show(child, depth + 1);
        }

        static float Distance(Vector3 v) => Vector3.Distance(v, new Vector3());

        static string Format(Vector3 v) => "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";

        static string Format(float f)
        {
            double rounded = Math.Round(f, 2);
            return (rounded == 0 ? 0 : rounded).ToString(CultureInfo.InvariantCulture);
        }
    }
}
