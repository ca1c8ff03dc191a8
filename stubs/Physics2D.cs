// Stand-in for Unity's 2D colliders: no physics engine; shapes answer OverlapPoint and OverlapCollider from their points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        static readonly List<Collider2D> live = new List<Collider2D>();

        protected Collider2D() { live.Add(this); }

        /// <summary>Corners or vertices, in world space.</summary>
        internal abstract Vector2[] Points { get; }
        public abstract bool OverlapPoint(Vector2 point);

        /// <summary>Fills results with the live colliders on the filter's layers that share a point with this one.</summary>
        public int OverlapCollider(ContactFilter2D contactFilter, List<Collider2D> results)
        {
            live.RemoveAll(c => !c);
            results.Clear();
            // This only asks whether a vertex of one shape lies inside the other, so two boxes
            // crossed like a plus sign count as apart here, while Unity reports them overlapping;
            // useTriggers is ignored.
            foreach (var other in live)
                if (other != this && (!contactFilter.useLayerMask || (contactFilter.layerMask & 1 << other.gameObject.layer) != 0)
                    && (Points.Any(other.OverlapPoint) || other.Points.Any(OverlapPoint)))
                    results.Add(other);
            return results.Count;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2[] Points
        {
            get
            {
                Vector2 center = transform.position;
                var half = size * 0.5f;
                return new[] { center - half, center + half, center + new Vector2(half.x, -half.y), center + new Vector2(-half.x, half.y) };
            }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 center = transform.position;
            return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        Vector2[] path = new Vector2[0];

        /// <summary>
        /// The index is ignored, and the one path is replaced.
        /// </summary>
        public void SetPath(int index, Vector2[] points) => path = points;

        internal override Vector2[] Points => path.Select(p => p + (Vector2)transform.position).ToArray();

        public override bool OverlapPoint(Vector2 point)
        {
            var points = Points;
            var inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
                if ((points[i].y > point.y) != (points[j].y > point.y)
                    && point.x < (points[j].x - points[i].x) * (point.y - points[i].y) / (points[j].y - points[i].y) + points[i].x)
                    inside = !inside;
            return inside;
        }
    }
}
