using UnityEngine;

/// <summary>
/// Each frame, turns this object toward the nearest coin on the horizontal plane. Once no coins
/// remain, it is moved far out of view.
/// </summary>
public class RotateTarget : MonoBehaviour
{
    //ATTRIBUTES
    //stored the only object we want to rotate to
    public Transform target;
    //stored our speed
    public float speed;
    /// <summary>
    /// Holds the nearest coin found in the current frame's search.
    /// </summary>
    GameObject nearestCoin;//target nesnesi oyden silinince kırılma olmaması için tutlacak.
    /**************************************************/
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        GameObject[] targets = GameObject.FindGameObjectsWithTag("Coin");
        
            if (targets.Length > 0)
            {
                // The start value exceeds any expected distance, so the first coin always becomes
                // the candidate. Ties keep the earlier coin.
                float minDistance = 999999;
                    foreach (GameObject go in targets)
                    {

                        float distance = Vector3.Distance(gameObject.transform.position, go.transform.position);

                        if (minDistance > distance)
                        {
                            minDistance = distance;
                            nearestCoin = go;
                        }
                    }

            // RotateTowards takes its maximum angle in radians, so speed is in radians per second.
            // A maximum magnitude change of 0 leaves the vector length alone.
            Vector3 targetDir;
            float step;
            Vector3 direction;
            //1. find target direction (& store it!)
            targetDir = nearestCoin.transform.position - transform.position;

            //2. angle that we should switch this frame
            step = speed * Time.deltaTime;
            //a. get difference between our current forward and the target directions
            direction = Vector3.RotateTowards(transform.forward, targetDir,
              step, 0.0f);

            //draw debug line to make sure our desired direction is correct
            Debug.DrawRay(transform.position, direction, Color.red);

            //3. work out the forward and set rotation
            //remove y target and our direction
            direction.y = 0;
            // Zeroing y before LookRotation keeps the object level instead of pitching toward
            // coins above or below it.
            transform.rotation = Quaternion.LookRotation(direction);
        }
            else
            {
                // Puts the object 3000 units below the origin when no Coin-tagged object is left.
                transform.position = new Vector3(0, -3000, 0);//coin kalmadı-tüm coinleri bulduk geri çevirelim.
            }
        
    }
}
