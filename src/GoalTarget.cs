/*
 * On any trigger entry, moves this object to the object named NextTarget; each trigger phase logs
 * a message.
 */
using UnityEngine;

public class GoalTarget : MonoBehaviour
{
    void OnTriggerEnter()
    {
       
        Debug.Log("Girdi");
        transform.position = GameObject.Find("NextTarget").transform.position;
    }

    void OnTriggerStay()
    {
        Debug.Log("İçinde");
    }

    void OnTriggerExit()
    {
        Debug.Log("Çıktı");

    }

}
