// Stand-in for the Unity engine, not the engine: the built-in components that the scripts reach
// (camera, renderers, audio, 2D physics parts, meshes) and two attributes. There is no renderer,
// sound device or physics engine behind them: they only hold their values; the example host does
// the physics' part.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        /// <summary>The camera whose object is tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged == null ? null : tagged.GetComponent<Camera>();
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3((position.x - camera.x) / (2f * orthographicSize * aspect) + 0.5f,
                (position.y - camera.y) / (2f * orthographicSize) + 0.5f, position.z - camera.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (position.x - 0.5f) * 2f * orthographicSize * aspect,
                camera.y + (position.y - 0.5f) * 2f * orthographicSize, camera.z + position.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    /// <summary>There is no sound device: it only keeps whether it plays.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class WheelJoint2D : Behaviour
    {
        public JointMotor2D motor;
    }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
