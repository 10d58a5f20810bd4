/*
 * Each frame, binds the ramp texture and its offset to the base class's material, then blits the
 * camera image through that shader.
 */
using UnityEngine;

[ AddComponentMenu( "Image Effects/Grayscale" ) ]
[ ExecuteInEditMode ]
public class GrayscaleEffect : ImageEffectBase
{
    public Texture textureRamp;
    public float rampOffset;

    void OnRenderImage( RenderTexture source , RenderTexture destination )
    {
        material.SetTexture( "_RampTex" , textureRamp );
        material.SetFloat( "_RampOffset" , rampOffset );

        Graphics.Blit( source , destination , material );
    }
}
