using UnityEngine;

public class RandomAnim : StateMachineBehaviour
{
    public int maxRandom = 5;

    // OnStateMachineEnter is called when entering a state machine via its Entry Node
    override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash) {
        if( Zebug.Zebugar ) Zebug.Log( "Entrou na bagaca do animator la" );
        animator.SetInteger("numeroSorteado", Random.Range(0, maxRandom));
    }

    // OnStateMachineExit is called when exiting a state machine via its Exit Node
    override public void OnStateMachineExit(Animator animator, int stateMachinePathHash) {
        if( Zebug.Zebugar ) Zebug.Log( "Saiu da bagaca do animator la" );
    }
}
