/*
 * Start records the starting world Y of each listed RectTransform, and ResetPosition moves each
 * one back to it. The move keeps the current X but sets Z to 0, and it needs Start to have run
 * first.
 */
using UnityEngine;

public class ResetScrollBar : MonoBehaviour
{
    public RectTransform[] _Texts;
    private float[] _TextPositions;

    private void Start()
    {
        _TextPositions = new float[_Texts.Length];

        if(_Texts.Length > 0)
        {
            for (int i = 0; i < _Texts.Length; i++)
            {
                _TextPositions[i] = _Texts[i].position.y;
            }
        }
    }

    public void ResetPosition()
    {
        for (int i = 0; i < _Texts.Length; i++)
        {
            _Texts[i].position = new Vector3(_Texts[i].position.x, _TextPositions[i], 0);
        }
    }
}
