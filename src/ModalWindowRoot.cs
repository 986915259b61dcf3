/*
 * Makes its own GameObject the parent that ModalService builds the modal window under.
 */
using UnityEngine;

public class ModalWindowRoot : MonoBehaviour
{
    [Zenject.Inject]
    private readonly Zalvevex.Common.GUI.ModalService _modalService;

    private void Awake()
    {
	    _modalService.SetRoot(gameObject);
    }
}
