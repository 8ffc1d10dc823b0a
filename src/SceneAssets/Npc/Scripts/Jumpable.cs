using Cyvizo.Util.Messagin;
using UnityEngine;

/*
 * basicamente esta clase controla las animaciones y sonidos cuando el elvin pisa algo
 */
public class Jumpable : MonoBehaviour
{
    protected Animator anim;
    /// <summary>
    /// Sound, EnemyStepped and the KO animation happen only once per enemy, however many times it
    /// is stepped on.
    /// </summary>
    bool firstTime = true;
    protected virtual void PlaySound() { }

    void Awake()
    {
        // Set in Awake so subclasses can use anim from their Start.
        anim = GetComponentInChildren<Animator>();
    }

    public void OnJumpOnMe()
    {
        if (firstTime)
        {
            PlaySound();
            firstTime = false;
            MessageBus.Instance.Notify<EnemyStepped>(null);
            anim.SetTrigger("KO");
        }
        
    }
}
