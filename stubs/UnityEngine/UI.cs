// Plain stand-in for Unity's UI and event-system types (the engine can't be had here): they only hold their values.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Slider : Behaviour { public float value; }
	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}

namespace UnityEngine.Events
{
	// Only named by a using directive in the scripts.
	public delegate void UnityAction ();
}
