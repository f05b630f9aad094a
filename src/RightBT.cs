/*
 * Acts as an on-screen touch button. Each frame it clears right and dims the texture, then sets
 * right to 1 and brightens the texture when any touch lands inside it.
 */
using UnityEngine;

[System.Serializable]
public class RightBT : MonoBehaviour
{
    #region Variables

    public int right = 0;
    #endregion

    public virtual void Update()
    {
        right = 0;
        var color = guiTexture.color;
        color.a = 0.2f;
        guiTexture.color = color;
        // access touches
        int i = 0;
        var touches = Input.touches;
        while (i < touches.Length)
        {
            if (guiTexture.HitTest(touches[i].position))
            {
                color = guiTexture.color;
                color.a = 0.75f;
                guiTexture.color = color;
                right = 1;
            }

            ++i;
        }
    }
}
