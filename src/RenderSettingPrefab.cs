/*
 * Pushes the fog, ambient light, skybox, halo and flare values set on this component into Unity's
 * global RenderSettings at Start, so the scene takes these values. With m_Test on, it reapplies
 * them every frame, which lets inspector edits show while playing. RenderSettings is global, so
 * when several instances exist the one that applied last wins.
 */
using UnityEngine;

public class RenderSettingPrefab : MonoBehaviour
{
    public bool m_fog;
    public Color m_fogColor;
    public FogMode m_fogMode;
    public float m_fogDensity;
    public float m_fogStartDistance;
    public float m_fogEndDistance;
    public Color m_ambientLight;
    public Material m_skyboxMaterial;
    public float m_haloStrength;
    public float m_flareStrength;
    public float m_flareFadeSpeed;
    public bool m_Test;

    void Start()
    {
        SettingRender();
    }

    void Update()
    {
        if (m_Test)
        {
            SettingRender();
        }
    }

    void SettingRender()
    {
        RenderSettings.fog = m_fog;
        RenderSettings.fogColor = m_fogColor;
        RenderSettings.fogMode = m_fogMode;
        RenderSettings.fogDensity = m_fogDensity;
        RenderSettings.fogStartDistance = m_fogStartDistance;
        RenderSettings.fogEndDistance = m_fogEndDistance;
        RenderSettings.ambientLight = m_ambientLight;
        RenderSettings.skybox = m_skyboxMaterial;
        RenderSettings.haloStrength = m_haloStrength;
        RenderSettings.flareStrength = m_flareStrength;
        RenderSettings.flareFadeSpeed = m_flareFadeSpeed;
    }
}
