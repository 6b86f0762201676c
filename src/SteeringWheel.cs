using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;


/// <summary>
/// The on-screen steering wheel (activeSuv.steeringHandle). Dragging it sideways sets currentsteer
/// on the player's CarDriver, which steers from it while control123 is 0.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
	float downX;

	// Use this for initialization
	void Start()
	{
		EventTrigger Event_Trigger = this.gameObject.GetComponent<EventTrigger>();
		if (Event_Trigger == null)
		{
			Event_Trigger = this.gameObject.AddComponent<EventTrigger>();
		}
		if (Event_Trigger.triggers == null)
		{
			Event_Trigger.triggers = new List<EventTrigger.Entry>();
		}

		InitEvent (Event_Trigger, EventTriggerType.PointerDown, pointerDownWheel);
		InitEvent (Event_Trigger, EventTriggerType.Drag, dragWheel);
		InitEvent (Event_Trigger, EventTriggerType.PointerUp, pointerUpWheel);
	}

	void InitEvent (EventTrigger Event_Trigger, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> callback)
	{
		EventTrigger.Entry _Event = new EventTrigger.Entry();
		EventTrigger.TriggerEvent trigger = new EventTrigger.TriggerEvent();
		trigger.AddListener(callback);
		_Event.eventID = type;
		_Event.callback = trigger;

		Event_Trigger.triggers.Add(_Event);
	}

	public void pointerDownWheel(BaseEventData eventData)
	{
		downX = ((PointerEventData)eventData).position.x;
	}

	public void dragWheel(BaseEventData eventData)
	{
		CarDriver m_CarDriver = GameObject.FindGameObjectWithTag("Player").GetComponent<CarDriver>();
		// One unit of drag is one degree of steer, negative to the left, held within the car's
		// low-speed steer.
		float steer = ((PointerEventData)eventData).position.x - downX;
		if (steer > m_CarDriver.lowspeedSteer) {
			steer = m_CarDriver.lowspeedSteer;
		} else if (steer < -m_CarDriver.lowspeedSteer) {
			steer = -m_CarDriver.lowspeedSteer;
		}
		m_CarDriver.currentsteer = steer;
		m_CarDriver.leftCheck = steer < 0;
		m_CarDriver.rightCheck = steer > 0;
	}

	public void pointerUpWheel(BaseEventData eventData)
	{
		// CarDriver straightens the wheels and resets currentsteer once neither check is set.
		CarDriver m_CarDriver = GameObject.FindGameObjectWithTag("Player").GetComponent<CarDriver>();
		m_CarDriver.leftCheck = false;
		m_CarDriver.rightCheck = false;
	}
}
