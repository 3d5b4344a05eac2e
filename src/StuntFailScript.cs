/*
 * Holds a single static flag, false at start, shared by every instance.
 */
using UnityEngine;

public class StuntFailScript : MonoBehaviour {

    public static bool isgamefail;
}
