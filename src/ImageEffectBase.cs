/*
 * Shared base for camera image effects. Start disables the component when image effects or the
 * shader are unsupported. The material property creates one hidden material from the shader on
 * first access, and OnDisable destroys it.
 */
using UnityEngine;

[ AddComponentMenu( "" ) ]
[ RequireComponent( typeof( Camera ) ) ]
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;

    private Material m_Material;

    protected void Start()
    {
        if ( !SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        if ( !shader  || !shader.isSupported )
        {
            enabled = false;
        }
    }

    protected Material material
    {
        get
        {
            if ( m_Material == null )
            {
                m_Material = new Material( shader );
                // With HideAndDontSave the material is neither saved nor shown, so OnDisable must
                // destroy it explicitly.
                m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }

    protected void OnDisable()
    {
        if ( m_Material )
        {
            DestroyImmediate( m_Material );
        }
    }
}
