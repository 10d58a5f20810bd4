/*
 * Each frame, binds the ramp texture to the base class's material as _RampTex and blits the camera
 * image through it.
 */
using UnityEngine;

[ ExecuteInEditMode ]
[ AddComponentMenu( "Image Effects/Color Correction (Ramp)" ) ]
public class ColorCorrectionEffect : ImageEffectBase
{

    public Texture textureRamp;

    void OnRenderImage( RenderTexture source , RenderTexture destination )
    {
        material.SetTexture( "_RampTex" , textureRamp );

        Graphics.Blit( source , destination , material );
    }
}
