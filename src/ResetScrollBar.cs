using UnityEngine;

public class ResetScrollBar : MonoBehaviour
{
    public RectTransform[] _Texts;
    private float[] _TextPositions;

    private void Start()
    {
        // Stores each text's world Y at Start; ResetPosition restores those Y values and keeps the
        // current X.
        _TextPositions = new float[_Texts.Length];

        if(_Texts.Length > 0)
        {
            for (int temp = 0; temp < _Texts.Length; temp++)
            {
                _TextPositions[temp] = _Texts[temp].position.y;
            }
        }
    }

    public void ResetPosition()
    {
        for (int temp = 0; temp < _Texts.Length; temp++)
        {
            // Z is set to 0 rather than kept.
            _Texts[temp].position = new Vector3(_Texts[temp].position.x, _TextPositions[temp], 0);
        }
    }
}
