/*
 * Each call spawns the next prefab from an ordered hero list at this object's position and
 * rotation; with 4 prefabs, the fifth call sets WON instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSpawner : MonoBehaviour
{
    public List<GameObject> Heroes;
    public int HeroIndex = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    internal void SpawnNextHero()
    {
        if(HeroIndex >= Heroes.Count) {
            GameManager.instance.SetGameState(GameManager.GAME_STATE.WON);
            return;
        }
        
        Instantiate(Heroes[HeroIndex], this.transform.position, this.transform.rotation);
        HeroIndex++;
    }
}
