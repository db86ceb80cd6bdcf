/*
 * On entering its animator state, sets the named integer parameter to a random value from 0 to
 * count minus one.
 */
using UnityEngine;

public class RandomAnimation : StateMachineBehaviour
{
    public string parameter;
    public int count;
    
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger(parameter, Random.Range(0, count));
    }
}
