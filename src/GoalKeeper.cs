/*
 * An empty script; Program finds its object by this type.
 */
using UnityEngine;

public class GoalKeeper : MonoBehaviour {
}
