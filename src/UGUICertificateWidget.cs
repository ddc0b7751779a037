/*
 * Shows the certificate content whose object name matches the displayed actor's name and writes
 * the profile username on it.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.UI;

public class UGUICertificateWidget : Widget
{
    public Text usernameLabel;
    public GameObject[] contentObjects;

    private string usernameText;

    /// <summary>
    /// Expects an ActorDisplay. Every content object named after the actor is switched on. For one
    /// certificate actor name the username label is disabled instead of filled.
    /// </summary>
    public override void SetDisplayObject(WidgetDisplay display)
    {
        ActorDisplay actorDisplay = display as ActorDisplay;
        string actorName = actorDisplay.Info.actorName;
        foreach (GameObject obj in contentObjects)
        {
            if (actorName == obj.name)
            {
                obj.SetActive(true);
            }

            if (actorName != "CertificateMadameQ")
            {
                usernameText = MonoSingleton<ProfileMan>.Instance.Profile.Username;
                if (usernameLabel != null)
                {
                    usernameLabel.text = usernameText;
                }
            }
            else
            {
                usernameLabel.enabled = false;
            }
        }
    }

    private void OnPrint()
    {
    }
}
