/*
 * Removes any object that leaves this object's trigger area.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
