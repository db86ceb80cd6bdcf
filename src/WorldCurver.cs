/*
 * Sends curveStrength to the global shader float _CurveStrength every frame, in edit mode too, so
 * slider changes show at once; the property ID is looked up once in OnEnable.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WorldCurver : MonoBehaviour
{
    [Range(-0.1f, 0.1f)]
    public float curveStrength = 0.01f;

    private int m_CurveStrengthID;

    private void OnEnable()
    {
        m_CurveStrengthID = Shader.PropertyToID("_CurveStrength");
    }
    
    // Update is called once per frame
    void Update()
    {
        Shader.SetGlobalFloat(m_CurveStrengthID, curveStrength);
    }
}
