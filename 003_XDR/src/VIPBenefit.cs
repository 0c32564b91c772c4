/*
 * Builds the VIP benefit table in Awake. It adds one row per class in
 * GlobalData.VIPRewardTableData, highest class first, then sizes the container and fills the
 * upgrade reward text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class VIPBenefit : MonoBehaviour
{
    [SerializeField] public RectTransform _listContainer;
    [SerializeField] private Text _upgradeRewardRateTxt;

    [SerializeField] private VIPBenefitListItem _prefab;

    List<VIPBenefitListItem> _benefitList = new List<VIPBenefitListItem>();

    void Awake()
    {
        SetData();
    }

    public void SetData()
    {
        // Shown as a whole percent, truncated: 0.05 becomes 5.
        int purchaseRewardRatePercent = (int)(GlobalData.VIPRewardTableData.after2ndUpgradeReward*100);

        for (int i = 0; i < GlobalData.VIPRewardTableData.classList.Count; i++)
        {
            // 리스트에 오브젝트 추가
            GameObject newMemo = GameObject.Instantiate(_prefab.gameObject);
            newMemo.transform.SetParent(_listContainer.transform);
            newMemo.transform.localPosition = Vector3.zero;
            VIPBenefitListItem newItem = newMemo.GetComponent<VIPBenefitListItem>();
            _benefitList.Add(newItem);

            // Rows are filled in reverse order: with four classes, row 0 gets class 3 and row 3
            // gets class 0.
            int index = GlobalData.VIPRewardTableData.classList.Count - 1;
            _benefitList[i].SetItem(GlobalData.VIPRewardTableData.classList[index - i]);
        }

        // The container is 60 units tall per class, so four classes give 240.
        _listContainer.sizeDelta = new Vector2(_listContainer.sizeDelta.x, GlobalData.VIPRewardTableData.classList.Count * 60);

        _upgradeRewardRateTxt.text = string.Format(
            LanguagePack.GetMultiLingualText("POP_VIP_BENEFIT_UPGRADEREWARD_DES"),
            purchaseRewardRatePercent);
    }
}
