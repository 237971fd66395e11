/*
 * Holds an entity's stats. Attacked lowers Health, and Update removes the entity once Health is
 * zero or less, adding a kill and 200 treasure if it is tagged Hero.
 */
using UnityEngine;

public class EntityProperties : MonoBehaviour {

    public int HealthMax = 100;
    public int Health = 100;
    public int Strength = 10;
    public float MoveSpeed = 4;
    public int Cost = 100;

	// Update is called once per frame
	void Update () {
        if (Health <= 0) {
            AudioController.instance.PlayDong();

            if(this.tag == "Hero") {
                GameManager.instance.HeroesDestroyed++;
                GameManager.instance.AddTreasure(200);
            }

            Destroy(this.gameObject);
        }
	}

    internal void Attacked(int otherStrength)
    {
        Health -= otherStrength;
    }

    void OnGUI() {
    }
}
