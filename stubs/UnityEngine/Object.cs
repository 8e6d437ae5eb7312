// Stand-in for the Unity engine, not Unity itself: objects, components, behaviours and transforms,
// written for this project from what its scripts call, so that they run without the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        internal Object Clone() => (Object)MemberwiseClone();

        // A destroyed or missing object tests false.
        public static implicit operator bool(Object o) => o is not null && o.Alive;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        // Takes effect at the end of the frame in which it falls due.
        public static void Destroy(Object obj, float t)
        {
            if (obj is not null) Host.destroys.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Host.Copy(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        internal GameObject go;

        internal override bool Alive => !destroyed && go.Alive;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public Rigidbody rigidbody => go.rigidbody;
        public AudioSource audio => go.audio;
        public Animation animation => go.animation;
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public T GetComponent<T>() where T : class => go.GetComponent<T>();

        public Component GetComponent(Type type) => go.GetComponent(type);

        public Component GetComponentInChildren(Type type) =>
            GetComponent(type) ?? transform.children.Select(c => c.GetComponentInChildren(type)).FirstOrDefault(c => c is not null);

        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            Host.Send(go, methodName, value, false);

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) =>
            Host.Send(go, methodName, value, true);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, body = routine });

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Keeps the world position and rotation, as Unity's parent setter does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }
        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public void DetachChildren()
        {
            foreach (var child in children.ToArray()) child.parent = null;
        }
    }
}
