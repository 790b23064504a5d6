// Stand-in for what the Unity player does around the scripts: it loads the scene, runs the frames
// and a plain physics step for box colliders. The start and the tests drive it; it renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Length of a frame, and of its one fixed step, in seconds.
        /// </summary>
        public const float Step = 0.02f;
        const float Touch = 0.001f;

        public static bool HasQuit { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool sceneRequested;
        static readonly Dictionary<Collider2D, List<Collider2D>> triggersEntered = new Dictionary<Collider2D, List<Collider2D>>();
        static Action scene;
        static bool loading;

        /// <summary>
        /// Starts afresh: removes every object, registers scene as the code that builds the scene,
        /// and builds it. Awake runs once the whole scene is built, as when the engine loads one.
        /// </summary>
        public static void Load(Action scene)
        {
            foreach (GameObject go in objects.ToArray())
                Remove(go);
            destroyQueue.Clear();
            triggersEntered.Clear();
            Engine.scene = scene;
            HasQuit = sceneRequested = false;
            Time.time = 0;
            Build();
        }

        /// <summary>
        /// One frame: a scene load requested in the last one, Start where due, one fixed step
        /// (FixedUpdate and physics), Update; destroyed objects go at the end of each part.
        /// </summary>
        public static void Frame()
        {
            if (sceneRequested) {
                sceneRequested = false;
                foreach (GameObject go in objects.Where(go => !Kept(go)).ToArray())
                    Remove(go);
                Build();
            }
            Flush();
            Time.deltaTime = Time.unscaledDeltaTime = Step;
            Time.time += Step;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started)) {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
                Send(behaviour, "FixedUpdate");
            Simulate(Step);
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
                Send(behaviour, "Update");
            Flush();
        }

        static void Flush()
        {
            foreach (Object obj in destroyQueue.ToArray())
                Remove(obj);
            destroyQueue.Clear();
        }

        static void Build()
        {
            loading = true;
            scene();
            loading = false;
            Wake();
        }

        /// <summary>
        /// Runs Awake on each behaviour that is on and has not woken yet.
        /// </summary>
        internal static void Wake()
        {
            if (loading)
                return;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.awoken)) {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
        }

        static MonoBehaviour[] Live() =>
            behaviours.Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToArray();

        static bool Kept(GameObject go) => go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));

        static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is GameObject go) {
                foreach (GameObject child in objects.Where(o => o.transform.parent == go.transform).ToArray())
                    Remove(child);
                foreach (Component component in go.components.ToArray())
                    Remove(component);
                objects.Remove(go);
            } else if (obj is Component component) {
                component.gameObject.components.Remove(component);
                behaviours.Remove(component as MonoBehaviour);
            }
        }

        /// <summary>
        /// Calls the named method, private ones too, as the engine's messages do.
        /// </summary>
        static void Send(Component target, string message, object argument = null)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType) {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method != null) {
                    try {
                        method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
                    } catch (TargetInvocationException e) {
                        throw e.InnerException;
                    }
                    return;
                }
            }
        }

        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray())
                Send(behaviour, message, argument);
        }

        /// <summary>
        /// Moves each body by its velocity, stopping it at solid colliders, tells it of each solid it
        /// touches, and tells both sides when it starts to overlap a trigger.
        /// </summary>
        static void Simulate(float step)
        {
            BoxCollider2D[] boxes = Object.FindObjectsOfType(typeof(BoxCollider2D)).Cast<BoxCollider2D>().ToArray();
            BoxCollider2D[] solids = boxes.Where(b => !b.isTrigger && b.GetComponent<Rigidbody2D>() == null).ToArray();
            foreach (Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D))) {
                BoxCollider2D box = body.GetComponent<BoxCollider2D>();
                if (box == null)
                    continue;
                Vector2 velocity = body.velocity;
                velocity.y += Physics2D.gravity.y * body.gravityScale * step;
                Vector3 position = body.transform.position;
                for (int axis = 0; axis < 2; axis++) {
                    position[axis] += velocity[axis] * step;
                    foreach (BoxCollider2D solid in solids) {
                        Vector2 gap = Gap(position, box, solid);
                        if (velocity[axis] != 0 && gap[axis] < 0 && gap[1 - axis] < -Touch) {
                            position[axis] = solid.transform.position[axis] - Math.Sign(velocity[axis]) * (box.size[axis] + solid.size[axis]) / 2;
                            velocity[axis] = 0;
                        }
                    }
                }
                body.transform.position = position;
                body.velocity = velocity;

                foreach (BoxCollider2D solid in solids) {
                    Vector2 gap = Gap(position, box, solid);
                    for (int axis = 0; axis < 2; axis++) {
                        if (Math.Abs(gap[axis]) <= Touch && gap[1 - axis] < -Touch) {
                            Vector2 normal = Vector2.zero;
                            normal[axis] = Math.Sign(position[axis] - solid.transform.position[axis]);
                            SendAll(body.gameObject, "OnCollisionStay2D", new Collision2D { contacts = new[] { new ContactPoint2D { normal = normal } } });
                        }
                    }
                }

                triggersEntered.TryGetValue(box, out List<Collider2D> before);
                List<Collider2D> now = boxes.Where(b => b.isTrigger && b != box)
                    .Where(b => { Vector2 gap = Gap(position, box, b); return gap.x < 0 && gap.y < 0; }).ToList<Collider2D>();
                triggersEntered[box] = now;
                foreach (BoxCollider2D trigger in now.Except(before ?? new List<Collider2D>())) {
                    SendAll(body.gameObject, "OnTriggerEnter2D", trigger);
                    SendAll(trigger.gameObject, "OnTriggerEnter2D", box);
                }
            }
        }

        /// <summary>
        /// The distance between two boxes on each axis; negative on both where they overlap.
        /// </summary>
        static Vector2 Gap(Vector3 position, BoxCollider2D box, BoxCollider2D other)
        {
            Vector3 o = other.transform.position;
            return new Vector2(Math.Abs(position.x - o.x) - (box.size.x + other.size.x) / 2,
                Math.Abs(position.y - o.y) - (box.size.y + other.size.y) / 2);
        }
    }
}
