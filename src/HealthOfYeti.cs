using UnityEngine;
using UnityEngine.UI;
/*
 * makes yeti health bar when player attacks it.
 */
public class HealthOfYeti : MonoBehaviour
{
    #region Vars

    public Transform Player;
    public CharacterDamage Obj;
    private float current_health_of_yeti;
    public GameObject HealthPanel;
    public Image YetiHealth;
    #endregion

    #region Funcs
    // Start is called before the first frame update
    void Start()
    {
        current_health_of_yeti = Obj.GetComponent<CharacterDamage>().hitPoints;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(Player);// makes sure health is looking at player

        YetiHealth.fillAmount = Obj.GetComponent<CharacterDamage>().hitPoints / 1000f;

        //Activeting the panel once the health is changed
        if (current_health_of_yeti > Obj.GetComponent<CharacterDamage>().hitPoints)
        {
            current_health_of_yeti = Obj.GetComponent<CharacterDamage>().hitPoints;
            EnableYetiHealth();
        }
    }
    private void EnableYetiHealth()
    {
        HealthPanel.SetActive(true);
        Invoke("DisableYetiHealth", 5);
    }
    private void DisableYetiHealth()
    {
        HealthPanel.SetActive(false);
    }

    #endregion
}
