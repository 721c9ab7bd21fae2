/*
 * Clears the shared static counters when its scene starts: the collection total and the eight
 * per-item values, the enemy Dead and Found counts, and the total clear timer.
 */
using UnityEngine;

public class count_reset : MonoBehaviour
{

    void Start()
    {
        Collection_count.Collect_Count = 0;
        Collection_count.Collect1 = 0;
        Collection_count.Collect2 = 0;
        Collection_count.Collect3 = 0;
        Collection_count.Collect4 = 0;
        Collection_count.Collect5 = 0;
        Collection_count.Collect6 = 0;
        Collection_count.Collect7 = 0;
        Collection_count.Collect8 = 0;

        

        Enemy.Dead = 0;
        Enemy.Found = 0;
        Total_clear_time.total_timer = 0;
    }
}
