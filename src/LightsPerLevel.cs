/*
 * Holds lighting presets and applies one to the scene, either easing ambient colours, directional
 * light colour and skybox tint toward it in timed steps, or setting them at once after a short
 * delay. Both paths first set fog and the directional light's active state from the preset.
 * Brightness is stored in PlayerPrefs under "Brightness" and applied to the light's intensity and
 * the slider. Awake sets the static instance that other code uses to reach it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public class LightsPerLevel : MonoBehaviour
{
    public static LightsPerLevel instanceOfLight;
    public Light LightInEnv;
    public Material EnvSkyBoxMaterial;
    [Separator("lights of env")]
    public Colors[] _colors;
    public GameObject sliderofbrightness;
    [System.Serializable]
    public class Colors
    {
        public string ColorName;
        public Color DirectionalLightColor;
        public Color SkyColor;
        public Color AmbiantColor;
        public Color GroundColor;
        public bool  Directional_light_Enabler;
        public Color skyboxer;
        public bool UseFog;
        public float FogValue;
    }
    private float timeCount;
    [SerializeField] private float executionSpeed = 0.1f;
    [SerializeField] private float speed = 0.1f;
    float brightnessValue = 1;
    private void Awake()
    {
        // Takes the first LightsPerLevel found in the scene, which is this one when only one
        // exists.
        instanceOfLight = FindObjectOfType<LightsPerLevel>();
    }


    void Start()
    {

        // On a first run nothing is stored, so the light intensity and slider start at the field's
        // initial 1.
        updateBrightness();
        sliderofbrightness.GetComponent<Slider>().value = brightnessValue;
    }



    /// <summary>
    /// Starts a gradual transition; calling it again while one runs starts a second coroutine that
    /// shares timeCount with the first.
    /// </summary>
    public void changelight(Colors currentColor)
    {

        // Only a preset named exactly "Night" turns fog off; other presets turn it on with their
        // FogValue as density when UseFog is set, and else leave fog as it is.
        if (currentColor.ColorName == "Night")
        {
            RenderSettings.fog = false;
        }
        else if (currentColor.UseFog)
        {
            RenderSettings.fog = true;
            RenderSettings.fogDensity = currentColor.FogValue;
        }
        LightInEnv.gameObject.SetActive(currentColor.Directional_light_Enabler);
        StartCoroutine(ChangeColor(currentColor));

    }

    /// <summary>
    /// Snapshots the scene's current colours into a new Colors; if the skybox has neither "_Tint"
    /// nor "_SkyTint", skyboxer keeps its default all-zero colour.
    /// </summary>
    public Colors SetCurrentColor()
    {
        Colors _tempColors = new Colors();
        _tempColors.DirectionalLightColor = LightInEnv.color;
        _tempColors.GroundColor = RenderSettings.ambientGroundColor;
        _tempColors.SkyColor = RenderSettings.ambientSkyColor;
        _tempColors.AmbiantColor = RenderSettings.ambientEquatorColor;

       


        if (RenderSettings.skybox.HasProperty("_Tint"))
        {
            _tempColors.skyboxer = RenderSettings.skybox.GetColor("_Tint");
            Debug.Log("1");
        }
        else if(RenderSettings.skybox.HasProperty("_SkyTint"))
        {
            _tempColors.skyboxer = RenderSettings.skybox.GetColor("_SkyTint");
            Debug.Log("2");
        }

        return _tempColors;
    }
    /// <summary>
    /// Every executionSpeed seconds timeCount grows by speed, so with both at 0.1 the blend takes
    /// about ten steps over about one second. Color.Lerp clamps its factor to 0..1, so the last
    /// step lands on the target colours.
    /// </summary>
    IEnumerator ChangeColor(Colors tagetColor)
    {
        Colors _currentColor = SetCurrentColor();
        Debug.Log("CoroutineStart");
        timeCount = 0f;
        // The skybox property is chosen once, preferring "_Tint" and otherwise "_SkyTint".
        string tint = RenderSettings.skybox.HasProperty("_Tint") ? "_Tint" : "_SkyTint";
        while (timeCount < 1)
        {
            yield return new WaitForSeconds(executionSpeed);
            timeCount = timeCount + speed;
            RenderSettings.ambientGroundColor = Color.Lerp(_currentColor.GroundColor, tagetColor.GroundColor, timeCount);
            RenderSettings.ambientSkyColor = Color.Lerp(_currentColor.SkyColor, tagetColor.SkyColor, timeCount);
            RenderSettings.ambientEquatorColor = Color.Lerp(_currentColor.AmbiantColor, tagetColor.AmbiantColor, timeCount);
            LightInEnv.color = Color.Lerp(_currentColor.DirectionalLightColor, tagetColor.DirectionalLightColor, timeCount);
            RenderSettings.skybox.SetColor(tint, Color.Lerp(_currentColor.skyboxer, tagetColor.skyboxer, timeCount));
        }
        Debug.Log("CoroutineEnd");

    }

    /// <summary>
    /// Applies the target colours in one step after a 0.1 second wait instead of blending.
    /// </summary>
    IEnumerator SetColorDirect(Colors tagetColor)
    {
        yield return new WaitForSeconds(0.1f);
        SetCurrentColor();
        Colors _currentColor = SetCurrentColor();
        RenderSettings.ambientGroundColor = tagetColor.GroundColor;
        RenderSettings.ambientSkyColor = tagetColor.SkyColor;
        RenderSettings.ambientEquatorColor = tagetColor.AmbiantColor;
        LightInEnv.color = tagetColor.DirectionalLightColor;
        RenderSettings.skybox.SetColor(RenderSettings.skybox.HasProperty("_Tint") ? "_Tint" : "_SkyTint", tagetColor.skyboxer);
    }


    public void changelightYolo(Colors currentColor)
    {

        if (currentColor.ColorName == "Night")
        {
            RenderSettings.fog = false;
        }
        else if (currentColor.UseFog)
        {
            RenderSettings.fog = true;
            RenderSettings.fogDensity = currentColor.FogValue;
        }
        LightInEnv.gameObject.SetActive(currentColor.Directional_light_Enabler);
        StartCoroutine(SetColorDirect(currentColor));

    }

    /// <summary>
    /// Saves the slider's value and then reapplies it through updateBrightness.
    /// </summary>
    public void LightSlider(Slider Brightness)
    {

        PlayerPrefs.SetFloat("Brightness", Brightness.value);
        updateBrightness();
    }

   /// <summary>
   /// Writes the given brightness and pushes it to the slider, the light intensity and the cached
   /// field.
   /// </summary>
   public  void ResetBrightness(float Brightness)
    {
        PlayerPrefs.SetFloat("Brightness", Brightness);
        sliderofbrightness.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Brightness");
        LightInEnv.intensity = PlayerPrefs.GetFloat("Brightness");
        brightnessValue = PlayerPrefs.GetFloat("Brightness");
        
    }

    public void updateBrightness()
    {
        // The cached brightnessValue is the fallback, so when nothing is saved the intensity stays
        // at that value, 1 on a first run.
        LightInEnv.intensity = PlayerPrefs.GetFloat("Brightness", brightnessValue);
        brightnessValue = PlayerPrefs.GetFloat("Brightness", brightnessValue);
    }




}
