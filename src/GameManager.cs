using System;
using UnityEngine;

/// <summary>
/// Runs a level's boosters: shows the aim icon (cur) while a booster is aimed, uses it where it is
/// released on a foothold of the board or a deploy point, and shows the highlight and popups.
/// </summary>
public class GameManager : SimpleSingleton<GameManager>
{
    public Transform cur;
    public bool _isGameEnded;
    public GameObject board;
    public GameObject deploy;
    public GameObject pausePopup;
    public GameObject shopPopup;
    public GameObject marker;

    public void OnBoosterTouchBegan(Booster booster, Vector3 position)
    {
        cur.gameObject.SetActive(true);
        cur.position = position;
    }

    public void OnBoosterTouchMoved(Vector3 position)
    {
        cur.position = position;
    }

    /// <summary>
    /// Hides the icon and the deploy points, and uses the booster only where position is within
    /// one unit of a foothold or a deploy point.
    /// </summary>
    public void OnBoosterTouchEnded(Booster booster, Vector3 position)
    {
        cur.gameObject.SetActive(false);
        if (IsTarget(position))
        {
            booster.OnTouchReleased(position);
        }
        deploy.SetActive(false);
    }

    bool IsTarget(Vector3 position)
    {
        foreach (Foothold foothold in board.transform.GetComponentsInChildren<Foothold>())
        {
            if (Vector3.Distance(foothold.transform.position, position) <= 1)
            {
                return true;
            }
        }
        foreach (Transform point in deploy.transform.GetComponentsInChildren<Transform>())
        {
            if (point != deploy.transform && Vector3.Distance(point.position, position) <= 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the deploy points, the outer points that booster 3 aims at.
    /// </summary>
    public void Deploy()
    {
        deploy.SetActive(true);
    }

    public void HighlightBooster(Booster booster, Action action)
    {
        marker.SetActive(true);
        marker.transform.position = booster.transform.position;
    }

    public void UnhighlightBooster()
    {
        marker.SetActive(false);
    }

    /// <summary>
    /// A booster with none left shows the shop popup.
    /// </summary>
    public void OnBoosterPressed(Booster booster)
    {
        if (booster._number.Number == 0)
        {
            shopPopup.SetActive(true);
        }
    }

    public void ShowPausePopup()
    {
        pausePopup.SetActive(true);
    }
}
