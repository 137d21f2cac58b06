/*
 * Swaps between two cameras while an object tagged "Hummer" is inside this trigger: entering shows
 * CamEnable and hides CamDisable, and leaving reverses the swap.
 */
using UnityEngine;

public class CameraChanger : MonoBehaviour
{
    public Camera CamEnable;
    public Camera CamDisable;

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if(other.gameObject.tag == "Hummer")
        {
            CamEnable.enabled = true;
            CamDisable.enabled = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Hummer")
        {
            CamEnable.enabled = false;
            CamDisable.enabled = true;
        }
    }
}
