/*
 * Logs the start and end of each room transition, printing the current room number and then the
 * previous one, joined by a space.
 */
using UnityEngine;

public class RoomsEventsExample : MonoBehaviour {
    // Started Room Transition
    public void StartedRoomTransition(int currentRoom, int previousRoom) {
        Debug.Log("Started transition between current | previous: " + currentRoom + " " + previousRoom);
    }

    // Finished Room Transition
    public void FinishedRoomTransition(int currentRoom, int previousRoom) {
        Debug.Log("Finished transition between current | previous: " + currentRoom + " " + previousRoom);
    }
}
