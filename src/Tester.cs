/*
 * A component holding a single public int, level, with no behaviour.
 */
using UnityEngine;

public class Tester : MonoBehaviour
{
    public int level;

}
