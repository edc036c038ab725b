// Stand-in for the Unity engine (UnityEngine): the transform, vector maths, trigger colliders,
// rigid bodies, navigation agents, animation, sound, rendering and UI components the game's
// scripts call. Nothing is drawn or heard; positions, states and values are kept for the scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            var half = degrees * Math.PI / 360;
            var s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        // Unity's order: around z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public static Quaternion LookRotation(Vector3 forward)
        {
            var flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler((float)(-Math.Atan2(forward.y, flat) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
        }

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    /// <summary>Position and rotation relative to the parent, which children follow; no scale.</summary>
    public class Transform : Component, IEnumerable
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform newParent)
        {
            var (worldPosition, worldRotation) = (position, rotation);
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            (position, rotation) = (worldPosition, worldRotation);
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual bool Contains(Collider other) => false;
    }

    /// <summary>An axis-aligned box around its object's position; as a trigger it holds what stands inside.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override bool Contains(Collider other)
        {
            var d = other.transform.position - (transform.position + center);
            // Only the other object's position is tested, and the box never turns with its object.
            // Unity's box collider rotates and scales with its transform, and contact there
            // depends on how both shapes overlap.
            return isTrigger && Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
        public Vector3 velocity;
        bool kinematic;

        public bool isKinematic
        {
            get => kinematic;
            set { kinematic = value; if (value) velocity = Vector3.zero; }
        }

        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

        internal override void Simulate(float deltaTime)
        {
            if (kinematic) return;
            // No gravity acts here and colliders stop nothing, unlike Unity, where a non-kinematic
            // body falls under gravity by default and collides with other colliders.
            transform.position += velocity * deltaTime;
            velocity *= Math.Max(0, 1 - drag * deltaTime);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool applyRootMotion = true;
        public string playing;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void Play(string stateName) => playing = stateName;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public void CrossFade(string animation) => playing = animation;
    }

    public class AnimationClip : Object { }
    public class AudioClip : Object { }

    /// <summary>There is no sound here.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight to the destination at its speed; there is no navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            // This takes the target and answers true even while the agent is disabled, unlike
            // Unity, which reports an error for an agent that is not active, enabled and on a
            // NavMesh.
            destination = target;
            return true;
        }

        internal override void Simulate(float deltaTime)
        {
            if (!enabled || destination == null) return;
            var toGo = destination.Value - transform.position;
            var step = speed * deltaTime;
            // The agent goes at full speed from the first frame and never turns the object, unlike
            // Unity's agent, which accelerates and by default turns toward its path.
            transform.position = toGo.magnitude <= step ? destination.Value : transform.position + toGo / toGo.magnitude * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour { }

    public class Scrollbar : Behaviour
    {
        public float value = 0.5f;
    }
}
