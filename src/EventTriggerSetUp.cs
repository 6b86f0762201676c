/*
 * Wires touch input on five UI graphics to driving calls on the selected car. Start first finds
 * the car object from the saved selection index. The five setup methods then attach EventTrigger
 * entries, so that press and release on the accelerate, brake, left and right graphics, and a
 * click on the camera graphic, reach the public handlers. Each handler looks up the CarDriver on
 * that car at the moment of the event and forwards one call, so the car object found in Start is
 * the state every handler depends on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;


public class EventTriggerSetUp : MonoBehaviour
{
	/// <summary>
	/// Press and release on this graphic go to the forward-touch calls; UI_Element1 drives the
	/// back-touch calls, UI_Element2 and UI_Element3 steer left and right, and camUI_Element reacts
	/// only to a full click.
	/// </summary>
	public Graphic UI_Element;
	public Graphic UI_Element1;
	public Graphic UI_Element2;
	public Graphic UI_Element3;
	public Graphic camUI_Element;

	EventTrigger eventTrigger;
	/// <summary>
	/// Car object chosen in Start; every handler dereferences it, so it must be set before any UI
	/// event arrives.
	/// </summary>
	GameObject go;
	// Use this for initialization

	void Start()
	{
		// The saved index 0 to 4 maps to a scene object by name, so index 2 finds "prefab 02";
		// GameObject.Find returns only active objects, so the chosen car must be active when Start
		// runs.
		int idx = PlayerPrefs.GetInt ("car_seleted");
		if (idx == 0) {
			go = GameObject.Find ("prefab 00");
		} else if (idx == 1) {
			go = GameObject.Find ("prefab 01");
		} else if (idx == 2) {
			go = GameObject.Find ("prefab 02");
		} else if (idx == 3) {
			go = GameObject.Find ("prefab 03");
		} else if (idx == 4) {
			go = GameObject.Find ("prefab 04");
		} else {
			go = GameObject.Find("");
		}
			

		eventTrigger = this.gameObject.GetComponent<EventTrigger>();
		// Each setup method appends new entries rather than replacing existing ones, so calling
		// them a second time would make every handler fire twice per press.
		InitEventsSystem ();
		InitEventsSystem1 ();
		InitEventsSystem3 ();
		InitEventsSystem4 ();
		InitEventsSystem5 ();
	}


	void InitEventsSystem ()
	{
		// event "Down"

		EventTrigger Event_Trigger = UI_Element.gameObject.GetComponent<EventTrigger>();
		// An EventTrigger already on the graphic is reused, so any entries set up in the scene
		// stay in place alongside the added ones.
		if (Event_Trigger == null)
		{
			Event_Trigger = UI_Element.gameObject.AddComponent<EventTrigger>();
		}
		// The list is created when missing because the Add calls below would otherwise throw on a
		// null list.
		if (Event_Trigger.triggers == null)
		{
			Event_Trigger.triggers = new List<EventTrigger.Entry>();
		}

		EventTrigger.Entry _Event = new EventTrigger.Entry();
		EventTrigger.TriggerEvent triggerDown = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickAcc);//pointerClickAcc

		triggerDown.AddListener(callback);
		// PointerDown fires once when the touch begins and the matching PointerUp entry below
		// fires on release, so the held state lasts from touch to release.
		_Event.eventID = EventTriggerType.PointerDown;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);




		// event "Up"
		_Event = new EventTrigger.Entry();
		// A fresh TriggerEvent, like the fresh Entry just above it, is needed for the release:
		// both are classes and the first ones are already in the list, so changing their fields
		// would turn the press entry into a release entry.
		triggerDown = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffAcc);//pointerClickOffAcc


		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerUp;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);


	}
	void InitEventsSystem1 ()
	{
		// event "Down"

		EventTrigger Event_Trigger = UI_Element1.gameObject.GetComponent<EventTrigger>();
		if (Event_Trigger == null)
		{
			Event_Trigger = UI_Element1.gameObject.AddComponent<EventTrigger>();
		}
		if (Event_Trigger.triggers == null)
		{
			Event_Trigger.triggers = new List<EventTrigger.Entry>();
		}

		EventTrigger.Entry _Event = new EventTrigger.Entry();
		EventTrigger.TriggerEvent triggerDown = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickBrack);//pointerClickBrack

		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerDown;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);




		// event "Up"
		_Event = new EventTrigger.Entry();
		triggerDown = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffBrack);//pointerClickOffBrack


		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerUp;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);


	}
	void InitEventsSystem3 ()
	{
		// event "Down"

		EventTrigger Event_Trigger = UI_Element2.gameObject.GetComponent<EventTrigger>();
		if (Event_Trigger == null)
		{
			Event_Trigger = UI_Element2.gameObject.AddComponent<EventTrigger>();
		}
		if (Event_Trigger.triggers == null)
		{
			Event_Trigger.triggers = new List<EventTrigger.Entry>();
		}

		EventTrigger.Entry _Event = new EventTrigger.Entry();
		EventTrigger.TriggerEvent triggerDown = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerDownLeft);//pointerDownLeft

		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerDown;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);




		// event "Up"
		_Event = new EventTrigger.Entry();
		triggerDown = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerUpLeft);//pointerUpLeft


		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerUp;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);


	}

	void InitEventsSystem4 ()
	{
		// event "Down"

		EventTrigger Event_Trigger = UI_Element3.gameObject.GetComponent<EventTrigger>();
		if (Event_Trigger == null)
		{
			Event_Trigger = UI_Element3.gameObject.AddComponent<EventTrigger>();
		}
		if (Event_Trigger.triggers == null)
		{
			Event_Trigger.triggers = new List<EventTrigger.Entry>();
		}

		EventTrigger.Entry _Event = new EventTrigger.Entry();
		EventTrigger.TriggerEvent triggerDown = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerDownRight);//pointerDownRight

		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerDown;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);




		// event "Up"
		_Event = new EventTrigger.Entry();
		triggerDown = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerUpRight);//pointerUpRight


		triggerDown.AddListener(callback);
		_Event.eventID = EventTriggerType.PointerUp;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);


	}

	void InitEventsSystem5 ()
	{
		// event "Down"

		EventTrigger Event_Trigger = camUI_Element.gameObject.GetComponent<EventTrigger>();
		if (Event_Trigger == null)
		{
			Event_Trigger = camUI_Element.gameObject.AddComponent<EventTrigger>();
		}
		if (Event_Trigger.triggers == null)
		{
			Event_Trigger.triggers = new List<EventTrigger.Entry>();
		}

		EventTrigger.Entry _Event = new EventTrigger.Entry();
		EventTrigger.TriggerEvent triggerDown = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(cameraClick);// camera

		triggerDown.AddListener(callback);
		// PointerClick fires only after press and release over the same graphic, so the camera
		// call happens once per tap rather than on both edges.
		_Event.eventID = EventTriggerType.PointerClick;
		_Event.callback = triggerDown;

		Event_Trigger.triggers.Add(_Event);

	}


	public void pointerClickBrack(BaseEventData eventData)
	{
		// The CarDriver is fetched on every event rather than cached; if the car object or its
		// CarDriver is missing, the call below throws.
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.touchDownBack();
	}
	public void pointerClickOffBrack(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.touchUpBack();
	}
	public void pointerClickAcc(BaseEventData eventData)
	{
			CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.touchDownForword();
	}
	public void pointerClickOffAcc(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.touchUpForword();
	}
	public void ResetTruck(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();

	}
	public void pointerDownLeft(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.leftDown();
	}
	public void pointerUpLeft(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.leftUp();
	}
	public void pointerDownRight(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.rightDown();
	}
	public void pointerUpRight(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.rightUp();
	}
	public void cameraClick(BaseEventData eventData)
	{
		CarDriver m_CarDriver = go.GetComponent<CarDriver>();
		m_CarDriver.CameraClick ();
	}


}
