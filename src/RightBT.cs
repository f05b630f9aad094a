using UnityEngine;

[System.Serializable]
public class RightBT : MonoBehaviour
{
    #region Variables

    public int right = 0;
    #endregion

    /// <summary>
    /// right is reset every frame, so it is 1 only while a touch is on the button; the button is
    /// dimmed unless touched.
    /// </summary>
    public virtual void Update()
    {
        right = 0;
        float v1 = 0.2f;
        var v2 = guiTexture.color;
        v2.a = v1;
        guiTexture.color = v2;
        // access touches
        int idx = 0;
        var data = Input.touches;
        int count = ((System.Array)data).Length;
        while (idx < count)
        {
            if (guiTexture.HitTest(data[idx].position))
            {
                float v3 = 0.75f;
                var v4 = guiTexture.color;
                v4.a = v3;
                guiTexture.color = v4;
                right = 1;
            }

            ++idx;
        }
    }
}
