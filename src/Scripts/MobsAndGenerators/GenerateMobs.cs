/*
 * On start, picks one preset at random from each of three preset arrays and spawns the matching
 * coin prefab on every child of that preset. Each coin is parented to its spot so it moves with
 * it. Coins from the first set sit 0.05 above their spot, those from the other two sets 1.0 above.
 */
using UnityEngine;

public class GenerateMobs : MonoBehaviour {
	public Transform[]  coinGenerationPresets;
	public Transform[]  coinGenerationPresets2;
   	public Transform[]  coinGenerationPresets3;
    public GameObject coinPrefab;
    public GameObject coinPrefab2;
    public GameObject coinPrefab3;
	// Use this for initialization
    void Start()
    {
        // Iterating a Transform yields its direct children, so each child of the chosen preset
        // gets one coin.
        foreach (Transform t in coinGenerationPresets[GnatMisc.random.Next(coinGenerationPresets.Length)])
        {
            GameObject c = Instantiate(coinPrefab, t.transform.position + Vector3.up * 0.05f, Quaternion.identity) as GameObject;
            c.transform.parent = t.transform;
        }
        foreach (Transform t in coinGenerationPresets2[GnatMisc.random.Next(coinGenerationPresets2.Length)])
        {
            GameObject c = Instantiate(coinPrefab2, t.transform.position + Vector3.up * 1.0f, Quaternion.identity) as GameObject;
            c.transform.parent = t.transform;
        }
        foreach (Transform t in coinGenerationPresets3[GnatMisc.random.Next(coinGenerationPresets3.Length)])
        {
            GameObject c = Instantiate(coinPrefab3, t.transform.position + Vector3.up * 1.0f, Quaternion.identity) as GameObject;
            c.transform.parent = t.transform;
        }
    }
}
