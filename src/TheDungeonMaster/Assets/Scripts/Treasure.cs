/*
 * Takes 1000 treasure at most once per second while a Hero stays in this trigger.
 */
using UnityEngine;

public class Treasure : MonoBehaviour {
    /// <summary>
    /// It starts full, so the first contact charges at once.
    /// </summary>
    float TreasureRemoveTimer = 1;
    float TreasureRemoveTimeout = 1;
    
    void OnTriggerStay(Collider other) {
        if(other.tag == "Hero" && TreasureRemoveTimer >= TreasureRemoveTimeout) {
                GameManager.instance.RemoveTreasure(1000);
                TreasureRemoveTimer = 0;
        }
        TreasureRemoveTimer += Time.deltaTime;
    }
}
