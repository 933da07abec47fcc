// Stand-in for the Unity engine (UnityEngine): the object hierarchy. Every transform is a
// RectTransform; positions add up along the parents, and there is no layout engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;

        public Vector3 position
        {
            // Positions add up along the parents, ignoring their scale and rotation, which Unity
            // applies when it computes world positions.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 eulerAngles => parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = worldPosition;
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        internal virtual void CopyValuesFrom(Transform source)
        {
            localPosition = source.localPosition;
            localScale = source.localScale;
            localEulerAngles = source.localEulerAngles;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }

        /// <summary>
        /// The rect is always centred on the pivot and sized by sizeDelta alone; Unity also takes
        /// anchors and pivot into account.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);

        internal override void CopyValuesFrom(Transform source)
        {
            base.CopyValuesFrom(source);
            var rectSource = (RectTransform)source;
            sizeDelta = rectSource.sizeDelta;
            offsetMin = rectSource.offsetMin;
            offsetMax = rectSource.offsetMax;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
