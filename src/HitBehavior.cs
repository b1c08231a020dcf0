using UnityEngine;

/// <summary>
/// An Animator state behaviour with no overrides, so attaching it to a state changes nothing.
/// </summary>
public class HitBehavior : StateMachineBehaviour
{ 
} // class HitBehavior
