/*
 * Forwards pointer clicks to an overridable OnClick hook and then to an optional callback; the
 * down and up handlers are empty virtual hooks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BaseUIButtonScript : MonoBehaviour,IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public Action<GameObject> onClickAction;

    protected virtual void OnClick() { 

    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
       
        
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
       

    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
       
        // A missing Button counts as clickable, while an attached Button blocks the click whenever
        // it is not interactable.
        if (isActiveAndEnabled && (GetComponent<Button>() == null || GetComponent<Button>().interactable))
        {
            OnClick();
            if (onClickAction != null) {
                onClickAction(gameObject);
                
            }
        }
    }
 }
