/*
 * Spends treasure to place minions. A left click casts a ray from the mouse, and if the ray hits
 * an object tagged MinionSpawn, the selected minion prefab is spawned at the hit point and its
 * Cost is deducted.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinionControl : MonoBehaviour {

    public List<GameObject> MinionTypes;
    int minionTypeIndex = 0;


    void Update() {

        // An out-of-range selection is pulled back one step per frame; for example, index 3 with
        // three types becomes 2.
        if(minionTypeIndex >= MinionTypes.Count) {
            minionTypeIndex--;
        }
        if (minionTypeIndex < 0) {
            minionTypeIndex = 0;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Debug.DrawLine(ray.origin, (ray.direction - Camera.main.transform.position)*10);
            RaycastHit hit;

            // Only hits within 100 units count.
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.transform.tag == "MinionSpawn")
                {
                    // The comparison is strictly greater: with 100 treasure, a minion costing 100
                    // cannot be placed.
                    if( GameManager.instance.Treasure > MinionTypes[minionTypeIndex].GetComponent<EntityProperties>().Cost)
                    {
                        Instantiate(MinionTypes[minionTypeIndex], hit.point, Quaternion.identity);
                        GameManager.instance.RemoveTreasure(MinionTypes[minionTypeIndex].GetComponent<EntityProperties>().Cost);
                    }

                }
                else {
                    Debug.Log(hit.transform.tag);
                }
            }
        }
    }

    public void SetMinionTypeA() {
        minionTypeIndex = 0;
    }
    public void SetMinionTypeB() {
        minionTypeIndex = 1;
    }
    public void SetMinionTypeC() {
        minionTypeIndex = 2;
    }
    public void SetMinionTypeD() {
        minionTypeIndex = 3;
    }
}
