// Plain stand-in for the Unity engine's built-in components: colliders and a Raycast against the
// active box colliders (no other physics), rigidbody settings, renderer and material, audio,
// animator and the UI widgets. Nothing is drawn.
using System;

namespace UnityEngine
{
    /// <summary>A box of the given size around its transform's position.</summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Moves by the whole motion with no collision check and returns nothing, unlike Unity's
        /// CharacterController.Move, which stops at colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray enters within maxDistance; one that
        /// holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            double length = Math.Sqrt(d[0] * d[0] + d[1] * d[1] + d[2] * d[2]), best = maxDistance;
            foreach (var go in Engine.objects)
            {
                var c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || !go.activeInHierarchy) continue;
                // Each box here stays axis-aligned at the object's position with an unscaled size,
                // while Unity's box colliders turn and scale with their transform, and Unity's
                // raycasts also hit colliders of other shapes.
                float[] p = { go.transform.position.x, go.transform.position.y, go.transform.position.z }, s = { c.size.x, c.size.y, c.size.z };
                double near = double.NegativeInfinity, far = double.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    double lo = p[i] - s[i] / 2 - o[i], hi = p[i] + s[i] / 2 - o[i], step = d[i] / length;
                    if (step == 0) { if (lo > 0 || hi < 0) far = double.NegativeInfinity; continue; }
                    double t1 = lo / step, t2 = hi / step;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near <= best) { best = near; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public float mass = 1;
        public bool isKinematic;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying = true;
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour { }

    namespace UI
    {
        public class Button : Behaviour { }

        public class Image : Behaviour
        {
            public Sprite sprite;
            public Color color = Color.white;
        }

        public class Slider : Behaviour
        {
            public float value;
        }

        public class Text : Behaviour
        {
            public string text = "";
            public Color color = Color.white;
        }
    }
}
