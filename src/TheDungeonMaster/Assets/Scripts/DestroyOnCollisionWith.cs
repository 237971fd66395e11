/*
 * Plays the ding sound and destroys this object when a collider with the configured tag enters its
 * trigger.
 */
using UnityEngine;

public class DestroyOnCollisionWith : MonoBehaviour {

    public string TagToLookFor = "Hero";

    void OnTriggerEnter(Collider other ) {
        Debug.Log("DestroyOnCollisionWith checking tag");
        if (other.tag == TagToLookFor) {
            AudioController.instance.PlayDing();
            Destroy(this.gameObject);
        }
    }
}
