/*
 * Sets global shader keywords once on Awake, based on the graphics API: OpenGL ES 2 devices get ON
 * enabled and OFF disabled, all other devices the reverse, so exactly one of the two keywords is
 * set.
 */
using UnityEngine;

public class GraphicalQualityManager : MonoBehaviour
{
    void Awake()
    {
        if (SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2)
        {
            Shader.EnableKeyword("ON");
            Shader.DisableKeyword("OFF");        
        }
        else
        {
            Shader.EnableKeyword("OFF");
            Shader.DisableKeyword("ON");              
        }
    }


    void Update()
    {
        
    }
}
