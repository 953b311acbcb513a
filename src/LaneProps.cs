/*
 * On Awake, adds to obstaclesPosition the rounded world z of every BlockController on this object
 * or its children, so a z of 12.6 gives 13.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaneProps : MonoBehaviour
{
    public List<int> obstaclesPosition;

    void Awake()
    {
        BlockController[] blocks = GetComponentsInChildren<BlockController>();
        foreach (BlockController bc in blocks)
        {
            obstaclesPosition.Add(Mathf.RoundToInt(bc.transform.position.z));
        }
    }
}
