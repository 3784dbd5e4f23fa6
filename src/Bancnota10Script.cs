using UnityEngine;

/// <summary>
/// Animatie bancnota 10 lei
/// </summary>
public class Bancnota10Script : MonoBehaviour
{
    #region Events
    /// <summary>
    /// Eveniment apelat la crearea scenei
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Metoda apelata la terminarea animatiei
    /// </summary>
    public void AnimationEnded()
    {
        // Called from an animation event on the banknote.
        GameControl.instance.data.ConvertStarsAnimationEnded();
    }
    #endregion
}
