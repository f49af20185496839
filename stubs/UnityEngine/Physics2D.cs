// Stand-in for the Unity engine: plain 2D physics. A simulated body moves its object under its velocity, spin and
// gravity; entering a wall (a BoxCollider2D) it bounces back, and the wall's scripts get OnCollisionEnter2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size { get; set; }

        internal bool Contains(Vector2 point)
        {
            var centre = ((RectTransform)transform).anchoredPosition;
            return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
        }
    }

    public class Rigidbody2D : Component
    {
        // Canvas units: 100 to the metre.
        private const float Gravity = -981f;

        private Vector2 _velocity;
        private float _angularVelocity;

        public bool simulated { get; set; }

        // A body of unit mass: a force changes its velocity, a torque its spin (degrees a second).
        public void AddForce(Vector2 force)
        {
            _velocity = _velocity + force;
        }

        public void AddTorque(float torque, ForceMode2D mode)
        {
            _angularVelocity += torque;
        }

        internal void Step(float time, List<BoxCollider2D> walls)
        {
            var rect = (RectTransform)transform;
            var from = rect.anchoredPosition;
            _velocity.y += Gravity * time;
            var to = from + _velocity * time;
            var hits = new List<BoxCollider2D>();
            foreach (var wall in walls)
            {
                if (wall.Contains(to) && !wall.Contains(from))
                {
                    var centre = ((RectTransform)wall.transform).anchoredPosition;
                    if (Math.Abs(from.x - centre.x) > wall.size.x / 2)
                    {
                        _velocity.x = -_velocity.x;
                    }
                    if (Math.Abs(from.y - centre.y) > wall.size.y / 2)
                    {
                        _velocity.y = -_velocity.y;
                    }
                    to = from;
                    hits.Add(wall);
                }
            }
            rect.anchoredPosition = to;

            var rotation = rect.localRotation;
            double angle = 2 * Math.Atan2(rotation.z, rotation.w) + _angularVelocity * Math.PI / 180 * time;
            rect.localRotation = new Quaternion(0f, 0f, (float)Math.Sin(angle / 2), (float)Math.Cos(angle / 2));

            foreach (var wall in hits)
            {
                foreach (var script in wall.gameObject.Components)
                {
                    Engine.Send(script, "OnCollisionEnter2D", new Collision2D(gameObject));
                }
            }
        }
    }
}
