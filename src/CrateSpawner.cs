using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drops crates above the ninjas' average x at random intervals, cycling through a precomputed
/// shuffled order of the crate types.
/// </summary>
public class CrateSpawner : MonoBehaviour
{
    public List<Ninja> ninjas;
    public Crate[] crates;
    public float minSpawnTime = 10f;
    public float maxSpawnTime = 15f;
    public float spawnRotation = 10f;
    public int crateSequenceLengthMultiplier;

    private float timer;
    private float nextSpawnTime;
    private int crateSpawnIndex;
    private List<Crate> crateSpawnSequence;

    // Use this for initialization
    void Start()
    {
        //Create random sequence for crates
        crateSpawnSequence = new List<Crate>();
        List<Crate> lastArray = null;
        // Each pass appends one full shuffle of every crate type. The sequence therefore holds
        // crates.Length times crateSequenceLengthMultiplier entries, and is empty when the
        // multiplier is 0.
        for(int i = 0; i < crateSequenceLengthMultiplier; i++)
        {
            List<Crate> array = new List<Crate>(crates);
            Shuffle(array);
            //Makes sure one crate doesn't appear twice in the switch between arrays
            if(lastArray != null && array[0] == lastArray[lastArray.Count - 1])
            {
                // Reversing moves the matching first element to the end. The new start can then
                // only repeat the last crate if the list has one entry.
                array.Reverse();
            }
            crateSpawnSequence.AddRange(array);
            lastArray = array;
        }

        //Gets time to next spawn
        nextSpawnTime = Random.Range(minSpawnTime, maxSpawnTime);
    }

    /// <summary>
    /// Fisher-Yates shuffle. Unity's integer Random.Range excludes the max, so k falls in 0 to n-1,
    /// and the extra % n leaves it unchanged.
    /// </summary>
    public static void Shuffle<T>(IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            int k = Random.Range(0, n) % n;
            n--;
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= nextSpawnTime)
        {
            // Subtracting carries over any overshoot into the next interval instead of dropping
            // it.
            timer -= nextSpawnTime;
            nextSpawnTime = Random.Range(minSpawnTime, maxSpawnTime);
            //Get spawn location as the avgerage position of all the ninjas
            float spawnPos = 0;
            foreach(Ninja ninja in ninjas)
            {
                spawnPos += ninja.transform.position.x;
            }
            // An empty ninjas list divides 0 by 0 and gives NaN.
            spawnPos /= ninjas.Count;
            Vector2 spawnLocation = new Vector2(spawnPos, transform.position.y);
            //Spawn crate
            Instantiate(crateSpawnSequence[crateSpawnIndex % crateSpawnSequence.Count], spawnLocation, Quaternion.Euler(0, 0, Random.Range(-spawnRotation, spawnRotation)));
            crateSpawnIndex++;
        }
    }
}
