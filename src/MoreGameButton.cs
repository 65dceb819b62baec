/*
 * Both the pointer-up handler and the static OpenMoreGames have empty bodies, and
 * showPublisherPage is read nowhere here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class MoreGameButton: MonoBehaviour, IPointerUpHandler
{
    public bool showPublisherPage= false;
    public void OnPointerUp(PointerEventData eventData)
    {
       
    }

    public static void OpenMoreGames(bool publisherPageFlag)
    {
    }
}
