/*
 * Runs the settings panel: OnShown plays the scale-in animation, and btn_back returns to
 * MainPanel.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
public class SetPanel : BasePanel
{
    public SetPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPanel()
    {
        contentPane.GetChild("btn_back").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.MainPanel, true, false);
        });

    }
    protected override void OnShown()
    {
        OnScaleShow();
    }
    void OnChangeAudioVibrate()
    {
        // A stored audio state of 1 plays audio, and any other value, including an unset key,
        // stops it.
        if (PlayerPrefs.GetInt(DataCounts.Data_audio_state) == 1)
        {
            GameManager.Instance.audioSourceManager.PlayAudio();
        }
        else
        {
            GameManager.Instance.audioSourceManager.StopAudio();
        }
        PlayerPrefs.GetInt(DataCounts.Data_vibrate_state);
    }
}
