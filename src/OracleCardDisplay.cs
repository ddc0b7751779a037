/*
 * Fills an oracle card's labels from the "Oracle" object in the actor's state. The container is
 * parsed before cloning, and the text is set on the clone's labels. Front, back and lucky number
 * come from the parsed keys, and the two captions come from fixed keys.
 */
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.UI;

public class OracleCardDisplay : ActorDisplay
{
    public Text frontLabel;
    public Text becauseLabel;
    public Text backLabel;
    public Text luckyNumberLabel;
    public Text actualNumberLabel;

    public override WidgetDisplay CreateInstance()
    {
        var oracleContainer = OracleContainer.Parse(Actor.State.GetObject("Oracle"));
        var display = base.CreateInstance() as OracleCardDisplay;
        display.frontLabel.text = TextLocalization.Get(oracleContainer.FrontKey);
        display.becauseLabel.text = TextLocalization.Get(OracleContainer.MiddleLocale);
        display.backLabel.text = TextLocalization.Get(oracleContainer.BackKey);
        display.luckyNumberLabel.text = TextLocalization.Get(OracleContainer.NumberTextLocale);
        display.actualNumberLabel.text = TextLocalization.Get(oracleContainer.LuckyNumberText);
        return display;
    }
}
