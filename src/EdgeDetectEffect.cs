/*
 * Sends the squared threshold to the base class's shader material, then blits each camera frame
 * through it.
 */
using UnityEngine;

[ AddComponentMenu( "Image Effects/Edge Detection (Color)" ) ]
[ ExecuteInEditMode ]
public class EdgeDetectEffect : ImageEffectBase
{
    public float threshold = 0.2f;

    void OnRenderImage( RenderTexture source , RenderTexture destination )
    {
        // The threshold is squared before upload, so the default 0.2 is sent as 0.04 under the
        // property name _Treshold.
        material.SetFloat( "_Treshold" , threshold * threshold );
        Graphics.Blit( source , destination , material );
    }
}
