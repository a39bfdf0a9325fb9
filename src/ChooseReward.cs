/*
 * Runs a three-box reward pick shown after a mission, where the player gets one pick plus one paid
 * retry. SetData picks a reward table row for the current mission. The first pick, by touch or at
 * random, shuffles which reward slot sits behind each box and rolls an amount for every slot. The
 * player is paid for that box, and the other two boxes' slots are kept in remainIndex and
 * remainItems. ChooseOnceAgain charges the retry cost and resets the scene; ChooseSecondItem then
 * pays one of the two kept boxes and reveals the rest. Each payout and each retry saves through
 * TableMgr.SaveForEncrypt.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class ChooseReward : MonoBehaviour
{
  /// <summary>
  /// Number of boxes on screen, and the size of every per-box and per-slot array here.
  /// </summary>
  public const int ITEM_COUNT = 3;
  public const int REMAIN_ITEM_COUNT = 2;
  /// <summary>
  /// One first pick plus one retry pick.
  /// </summary>
  public const int CAN_SELECT_ITEM_COUNT = 2;

  public Camera camera;
  public GameObject[] boxes = new GameObject[ITEM_COUNT];
  public ParticleSystem[] effects = new ParticleSystem[ITEM_COUNT];

  public GameObject reward;
  public GameObject background;
  public GameObject mask;
  public GameObject touchArea;
  public Texture normal;
  public Texture special;
  private MovePingPong move;

  public GameObject item;
  public UISprite[] items = new UISprite[ITEM_COUNT];
  public UILabel[] itemNames = new UILabel[ITEM_COUNT];

  public GameObject firstButton;
  public GameObject secondButton;
  public GameObject lastButton;

  public UILabel Message;
  public UILabel AutoButton;
  public UILabel OneButton;
  public UILabel TwoButtonsLeft;
  public UILabel TwoButtonsRight;

  public UISprite retryItem;
  public UISprite retryItem02;

  private Material[] boxMaterials = new Material[ITEM_COUNT];

  /// <summary>
  /// Starts as a random position in the mission's reward group and is replaced by the
  /// missionReward_Info row id stored there.
  /// </summary>
  private int index;
  /// <summary>
  /// Counts down from ITEM_COUNT as picks are made: 3 before any pick, 2 after the first, 1 after
  /// the second.
  /// </summary>
  private int itemCount;

  private bool isSelectedFirstItem;
  /// <summary>
  /// Box positions left unpicked after the first pick; remainItems holds the reward slot behind
  /// each, in the same order.
  /// </summary>
  private List<int> remainIndex = new List<int>(REMAIN_ITEM_COUNT);
  private List<int> remainItems = new List<int>(REMAIN_ITEM_COUNT);
  private List<int> selectedIndex = new List<int>(CAN_SELECT_ITEM_COUNT);
  /// <summary>
  /// Min and max per reward slot, parsed from the table by GetRange; Start must fill all three
  /// entries before GetRange writes into them.
  /// </summary>
  private List<int[]> range = new List<int[]>(ITEM_COUNT);
  /// <summary>
  /// Rolled reward amount per reward slot, not per box, so it stays valid when boxes are
  /// relabelled.
  /// </summary>
  private int[] values = new int[ITEM_COUNT];

  // Use this for initialization
  void Start()
  {
    for (int i = 0; i < ITEM_COUNT; ++i)
    {
      boxMaterials[i] = boxes[i].GetComponent<MeshRenderer>().material;
      range.Add(new int[2]);
    }

    if (move == null)
    {
      move = mask.GetComponent<MovePingPong>();
    }

    // Clear resets the box textures, so it needs boxMaterials, which the loop above fills.
    Clear();
    SetData();
  
    TagMgr.SoundMgr.StopSoundGun();
    TagMgr.SoundMgr.StopSoundBoosterUp();
  }

  void OnEnable()
  {
    reward.SetActive(true);
  }

  void OnDisable()
  {
    reward.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {
    for (int i = 0; i < effects.Length; ++i)
    {
      if (effects[i].gameObject.activeSelf)
      {
        // Uses unscaled time and simulates by hand, so the effects keep playing while
        // Time.timeScale is 0.
        effects[i].Simulate(Time.unscaledDeltaTime, true, false);
      }
    }
  }

  private void Clear()
  {
    foreach (Material b in boxMaterials)
    {
      b.SetTexture("_MainTex", normal);
    }

    index = 0;
    itemCount = 0;
    isSelectedFirstItem = false;
    remainIndex.Clear();
    remainItems.Clear();
    selectedIndex.Clear();
    item.SetActive(false);
  }

  private void SetData()
  {
    itemCount = ITEM_COUNT;
    short rewardGroup = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Reward_Gacha;
    index = Random.Range(0, TableMgr.missionRewardGroup[rewardGroup].Count);
    // Picks a random entry of the mission's Reward_Gacha group; the entry itself is the reward
    // info row.
    index = TableMgr.missionRewardGroup[rewardGroup][index];

    int type = TableMgr.missionReward_Info[index].retry_consume_type;
    // Type 1 uses the fixed retry icon; any other type shows that item's image from item_info.
    if (1 == type)
    {
      retryItem.gameObject.SetActive(true);
      retryItem02.gameObject.SetActive(false);
    }
    else
    {
      retryItem.gameObject.SetActive(false);
      retryItem02.gameObject.SetActive(true);
      retryItem02.spriteName = TableMgr.item_info[type].imageName;
    }

    Message.text = TableMgr.Text_UIGetText(125);
    TwoButtonsLeft.text = string.Format(TableMgr.Text_UIGetText(126), TableMgr.missionReward_Info[index].retry_consume_value);
    TwoButtonsRight.text = TableMgr.Text_UIGetText(82);
    OneButton.text = TableMgr.Text_UIGetText(82);
    AutoButton.text = TableMgr.Text_UIGetText(131);
    secondButton.SetActive(false);
    lastButton.SetActive(false);
    move.enabled = true;
    background.SetActive(true);
    mask.SetActive(true);
  }

  public void ReadyToSelect()
  {
    touchArea.SetActive(true);
    firstButton.SetActive(true);
  }

  public void AutoChooseItem()
  {
    touchArea.SetActive(false);
    int randomIndex;
    if (remainIndex.Count > 0)
    {
      // After the first pick only the two kept boxes are valid; on the first pick itemCount is 3
      // and nothing is selected, so the range is 0 to 2.
      randomIndex = remainIndex[Random.Range(0, remainIndex.Count)];
    }
    else
    {
      randomIndex = Random.Range(0, itemCount - selectedIndex.Count);
    }

    ChooseItem(randomIndex);
  }

  public void FindRewardItem()
  {
    touchArea.SetActive(false);

    TagMgr.SoundMgr.PlaySoundGun(24);
    Invoke("StopGunSound", 1f);
    
    // Casts a ray from the camera through the moving mask's screen position, so the hit is
    // whichever box the mask is over now.
    Ray ray = camera.ScreenPointToRay(camera.WorldToScreenPoint(mask.transform.position));
    RaycastHit hit;
    if (Physics.Raycast(ray, out hit, Mathf.Infinity) && (hit.collider != null) && hit.collider.CompareTag("RewardItem"))
    {
      int boxIndex = 0;
      // Box objects are named "BOOTY_" plus their index; the collider is turned off so the same
      // box can't be hit again.
      if (int.TryParse(hit.collider.gameObject.name.Replace("BOOTY_", string.Empty), out boxIndex))
      {
        hit.collider.enabled = false;
        ChooseItem(boxIndex);
        return;
      }
    }

    // On a miss the touch area is re-enabled so the player can try again.
    touchArea.SetActive(true);
  }

  private void StopGunSound()
  {
    TagMgr.SoundMgr.StopSoundGun();
  }

  private void ChooseItem(int idx)
  {
    // Rejects out-of-range boxes and boxes already in selectedIndex, leaving the UI unchanged.
    if (idx < 0 || idx >= ITEM_COUNT || selectedIndex.Contains(idx))
    {
      print("Error ChooseReward function.");
      return;
    }
    
    if (isSelectedFirstItem)
    {
      ChooseSecondItem(idx);
    }
    else
    {
      ChooseFirstItem(idx);
    }

    move.enabled = false;
    mask.SetActive(false);
    background.SetActive(false);
    item.SetActive(true);
  }

  public void ChooseOnceAgain()
  {
    int consume = TableMgr.missionReward_Info[index].retry_consume_value;
    int consumeType = TableMgr.missionReward_Info[index].retry_consume_type;
    int item_ItemType = TableMgr.item_info[consumeType].ItemType;
    // Item type 1 is paid from userM, type 2 from userGold, and type 3 from the stock of that
    // item; if funds are short, types 1 and 2 show a popup and type 3 just returns.
    switch (item_ItemType)
    {
    case 1:
      if (Constant.Instance.userM < consume)
      {
        TagMgr.GameUIMgr.CreatePopup(4);
        return;
      }
      Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM - consume, Constant.Instance.userGold);
      break;
    case 2:
      if (Constant.Instance.userGold < consume)
      {
        TagMgr.GameUIMgr.CreatePopup(3);
        return;
      }
      Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold - consume);
      break;
    case 3:
      if (Constant.Instance.userItems[consumeType] < consume)
      {
        return;
      }
      Constant.Instance.UserSetItem(consumeType, Constant.Instance.userItems[consumeType] - consume);
      break;
    }

    // Allowed only after exactly one pick: itemCount 2, one selected box and two kept boxes. The
    // cost above is already taken when this check runs.
    if (ITEM_COUNT - 1 != itemCount || selectedIndex.Count >= CAN_SELECT_ITEM_COUNT || remainIndex.Count != CAN_SELECT_ITEM_COUNT)
    {
      print("Error ChooseOnceAgain function.");
      return;
    }

    // Darkens the first box and stops its effect while the player picks again; ChooseSecondItem
    // restores both.
    boxMaterials[selectedIndex[0]].color = new Color32(0, 0, 0, 255);    
    effects[selectedIndex[0]].gameObject.SetActive(false);
    effects[selectedIndex[0]].Stop();

    touchArea.SetActive(true);
    move.enabled = true;
    item.SetActive(false);
    mask.SetActive(true);
    background.SetActive(true);

    firstButton.SetActive(true);
    lastButton.SetActive(false);
    secondButton.SetActive(false);
    
    SaveData();
  }

  public void OnClickOK()
  {
    Clear();
    TagMgr.GameUIMgr.InGame_GoLanding();
  }

  private void ProcessChoosedItem(int chooseIndex, int itemIndex, int valueIndex)
  {
    int value = values[valueIndex];
    boxMaterials[chooseIndex].SetTexture("_MainTex", special);    
    effects[chooseIndex].gameObject.SetActive(true);
    effects[chooseIndex].Play();

    // The amount must lie within the slot's parsed min and max; if it doesn't, the box is still
    // highlighted but nothing is paid or saved.
    if (range[valueIndex][0] > value || range[valueIndex][1] < value)
    {
      print("Error ProcessChoosedItem function.");
      return;
    }

    var itemType = TableMgr.item_info[itemIndex].ItemType;
    switch (itemType)
    {
    case 1:
      // Adds the amount to the matching currency and clamps each value to zero before UpdateUser.
      int currentBattlePoint1 = Constant.Instance.userBP < 0 ? 0 : Constant.Instance.userBP;
      int currentMoney1 = (Constant.Instance.userM + value) < 0 ? 0 : (Constant.Instance.userM + value);
      int currentGold1 = Constant.Instance.userGold < 0 ? 0 : Constant.Instance.userGold;
      Constant.Instance.UpdateUser(currentBattlePoint1, currentMoney1, currentGold1);
      break;

    case 2:
      int currentBattlePoint2 = Constant.Instance.userBP < 0 ? 0 : Constant.Instance.userBP;
      int currentMoney2 = Constant.Instance.userM < 0 ? 0 : Constant.Instance.userM;
      int currentGold2 = (Constant.Instance.userGold + value) < 0 ? 0 : (Constant.Instance.userGold + value);
      Constant.Instance.UpdateUser(currentBattlePoint2, currentMoney2, currentGold2);
      break;

    default:
      // A negative stock is reset to 0 without adding the amount.
      int currentitem = Constant.Instance.userItems[itemIndex] < 0 ? 0 : (Constant.Instance.userItems[itemIndex] + value);
      Constant.Instance.UpdateItem(itemIndex, currentitem);
      break;
    }
    SaveData();
    // Marks the box as taken, so ChooseItem rejects it and AutoChooseItem's count shrinks.
    selectedIndex.Add(chooseIndex);
  }

  private void SaveData()
  {
    TableMgr.SaveForEncrypt(true);
  }

  private void ChooseFirstItem(int chooseIndex)
  {
    // Decrements first; any itemCount but 3 on entry aborts here, and the count stays decremented.
    if (ITEM_COUNT - 1 != --itemCount)
    {
      print("Error ChooseFirstItem function.");
      return;
    }

    firstButton.SetActive(false);
    secondButton.SetActive(true);
    lastButton.SetActive(false);

    // shuffleIndex[i] is the reward slot behind box i. For example, with {2,0,1} and chooseIndex
    // 1, box 1 pays slot 0, remainIndex becomes {0,2} and remainItems becomes {2,1}.
    int[] shuffleIndex = Shuffle.ShuffleIndex(ITEM_COUNT);
    for (int i = 0; i < ITEM_COUNT; ++i)
    {
      GetRange(shuffleIndex[i]);
      // Rolls this slot's amount by taking a random element of Shuffle.ShuffleData over the slot's
      // min and max + 1.
      int[] shuffleData = Shuffle.ShuffleData(range[shuffleIndex[i]][0], range[shuffleIndex[i]][1] + 1);
      values[shuffleIndex[i]] = shuffleData[Random.Range(0, shuffleData.Length)];

      int itemIndex = TableMgr.missionReward_Info[index].reward_types[shuffleIndex[i]];
      if (i == chooseIndex)
      {
        ProcessChoosedItem(chooseIndex, itemIndex, shuffleIndex[i]);
      }
      else
      {
        remainIndex.Add(i);
        remainItems.Add(shuffleIndex[i]);
      }

      // All three boxes are labelled now, so the slots behind the unpicked boxes are revealed.
      items[i].spriteName = TableMgr.item_info[itemIndex].imageName;
      itemNames[i].text = GetItemText(itemIndex, shuffleIndex[i]);
    }

    isSelectedFirstItem = true;
  }

  private void ChooseSecondItem(int chooseIndex)
  {
    // Needs itemCount 2 on entry and a box kept from the first pick; amounts are reused from the
    // first pick, not rolled again.
    if (ITEM_COUNT - 2 != --itemCount || remainIndex.Contains(chooseIndex) == false)
    {
      print("Error ChooseSecondItem function.");
      return;
    }
    
    firstButton.SetActive(false);
    secondButton.SetActive(false);
    lastButton.SetActive(true);

    // Undoes ChooseOnceAgain's darkening of the first pick, so both paid boxes end up lit.
    boxMaterials[selectedIndex[0]].color = new Color32(255, 255, 255, 255);
    effects[selectedIndex[0]].gameObject.SetActive(true);
    effects[selectedIndex[0]].Play();

    for (int i = 0; i < REMAIN_ITEM_COUNT; ++i)
    {
      GetRange(remainItems[i]);

      int itemIndex = TableMgr.missionReward_Info[index].reward_types[remainItems[i]];
      if (remainIndex[i] == chooseIndex)
      {
        ProcessChoosedItem(chooseIndex, itemIndex, remainItems[i]);
      }
      else
      {
        // The box not taken is darkened.
        boxMaterials[remainIndex[i]].color = new Color32(0, 0, 0, 255);
      }

      items[remainIndex[i]].spriteName = TableMgr.item_info[itemIndex].imageName;
      itemNames[remainIndex[i]].text = GetItemText(itemIndex, remainItems[i]);
    }
  }

  private string GetItemText(int itemIndex, int idx)
  {
    short type = TableMgr.item_info[itemIndex].ItemType;
    switch (type)
    {
    case 1:
      // Types 1 and 2 show the amount with thousands separators; other types show the item name
      // and the raw amount.
      return string.Format(TableMgr.Text_UIGetText(129), values[idx].ToString("n0"));
    case 2:
      return string.Format(TableMgr.Text_UIGetText(130), values[idx].ToString("n0"));
    default:
      return string.Format(TableMgr.Text_UIGetText(128), TableMgr.Item_Info_Name(itemIndex), values[idx]);
    }
  }

  private void GetRange(int idx)
  {
    int[] range = new int[2];
    // Parses the slot's reward_values string into the local pair; the local shadows the field,
    // hence this.range below.
    TableMgr.ConvertString(ref range, ref TableMgr.missionReward_Info[index].reward_values[idx]);
      
    this.range[idx] = range;
  }
}
