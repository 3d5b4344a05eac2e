// Stand-in for Unity's built-in components that the scripts touch (physics, sound, animation,
// lens flares, cameras, sprites and the UI Text and Image). No physics, sound or drawing: each
// keeps the state the scripts set, and shows it in ToString for the Player's show command.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;

        public override string ToString() => isKinematic ? "Rigidbody (kinematic)" : "Rigidbody";
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public override string ToString() => base.ToString() + (isPlaying ? " playing" : "");
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public override string ToString() => base.ToString() + string.Concat(bools.Select(b => " " + b.Key + "=" + b.Value));
    }

    public class RuntimeAnimatorController : Object { }

    public class LensFlare : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
    }

    public class Sprite : Object
    {
        public override string ToString() => name;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString() => base.ToString() + " \"" + text + "\"";
    }

    public class Image : Behaviour
    {
        public float fillAmount;
        public Sprite sprite;

        public override string ToString() => base.ToString() + " fill " + fillAmount.ToString("0.00") + (sprite == null ? "" : " sprite " + sprite);
    }
}
