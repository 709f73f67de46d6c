/*
 * Builds the cross-promotion list on Start by sizing the table to the thumb count, refreshing it,
 * then giving each element its index so element i shows thumb i.
 */
using UnityEngine;

public class CrosspromotionPanel : MonoBehaviour
{
    public UIDynamicTable table;

    // Use this for initialization
    private void Start()
    {
        table.number = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs.Length;
        table.refresh();
        for (int i = 0; i < CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs.Length; i++)
        {
            table.elementsList[i].GetComponent<CrosspromotionButtonPanel>().setButton(i);
        }
    }

 }
