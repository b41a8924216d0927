/*
 * Shows or hides the calendar's entry and cross sprites from the game's stored values, where 1
 * means shown.
 */
using UnityEngine;

public class GUIControl : MonoBehaviour {
	
	public Main c;
	public UISprite[] calendarEntry;
	public UISprite[] calendarCross;
	
	public void UpdateCalendarEntries(){
		// calendarCross needs at least as many sprites as calendarEntry.
		for(int i = 0; i < calendarEntry.Length; i++){
			calendarEntry[i].enabled = c.GetValue("CalendarEntry" + i) == 1;
			calendarCross[i].enabled = c.GetValue("CalendarErased" + i) == 1;
		}
	}
}
