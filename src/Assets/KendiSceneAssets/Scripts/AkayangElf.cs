/*
 * WindowElf whose PlaySound override plays the akayangElf effect.
 */
using UnityEngine;

public class AkayangElf :WindowElf  {

    protected override void PlaySound()
    {
        SoundFX.instance.PlayFX(SoundFX.instance.akayangElf);
    }
}
