// Stand-in for Unity's rendering, audio, UI and event parts: they keep their state, nothing is drawn or played.
using System;

namespace UnityEngine
{
    public class Material : ICloneable
    {
        public Color color = Color.white;
        public object Clone() => MemberwiseClone();
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth = 1;
        public Material material = new Material();

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public void SetPositions(Vector3[] newPositions) => Array.Copy(newPositions, positions, positions.Length);
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("sound " + clip.name);
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// This stays true until Stop is called, while Unity's turns false on its own once the
        /// system finishes.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class GridLayoutGroup : Component
    {
        public int constraintCount;
        public Vector2 spacing;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
