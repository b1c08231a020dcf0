/*
 * Drives one avatar in a room, either as a friend showing a name label or as a reward giver that
 * wanders sideways and switches between its name and a gift message. The player field is set only
 * in InitAsFriend, so SetIndex and reward-mode Update need it to have run first. In reward mode,
 * Update adds elapsed milliseconds to countDelay, compares it with delayTime to swap the labels,
 * and changes dir at random to walk. Clicking the message button passes the stored RewardDTO and
 * this object to the callback given to InitAsReward.
 */
using BuluTangkisAPI.Models;
using System;
using UnityEngine;

public class FriendInRoom : MonoBehaviour {
    public UILabel nameLabel;
    public GameObject VIPBadge;

    public GameObject panel;
    public UILabel giftMessage;

    public GameObject kado;
    public Color[] warnaPanel;

    private Action<RewardDTO, FriendInRoom> callback;
    Player player;
    float speed = 1.0f;

    /// <summary>
    /// countDelay is the milliseconds spent in the current phase; delayTime is that phase's length,
    /// 2000 while the name shows and 3000 while the gift message shows.
    /// </summary>
    int countDelay;
    int delayTime;

    /// <summary>
    /// dir is 0 when standing, 1 when walking right and -1 when walking left.
    /// </summary>
    int dir;

    RewardDTO rewardDto;

    /// <summary>
    /// bReward is true only after InitAsReward; until then Update returns at once.
    /// </summary>
    bool bReward;

    // Use this for initialization
    void Start () {
    }

    public void InitAsFriend(PlayerDataModel playerData)
    {
        player = GetComponentInChildren<Player>();
        player.InitWithData(playerData);

        // Names longer than 15 characters are cut to their first 15, so a 20-character name shows
        // 15.
        nameLabel.text = playerData.screenName.Length > 15 ? playerData.screenName.Substring(0, 15) : playerData.screenName;
        VIPBadge.SetActive(playerData.bProMember);

        bReward = false;

        giftMessage.gameObject.SetActive(false);
        nameLabel.gameObject.SetActive(true);
    }

    public void SetIndex(int idx)
    {
        // Depth grows by 30 per index, so index 2 adds 60 and each avatar gets its own depth band.
        player.AddDepth(idx * 30);
        player.SetEkspresi(UnityEngine.Random.Range(0, 2) == 0 ? "senang" : "senang");
    }

    void OnClick()
    {
        if(null != callback)callback(rewardDto, this);
    }

    public void InitAsReward(RewardDTO rewarddto, Action<RewardDTO, FriendInRoom> cb)
    {
        rewardDto = rewarddto;
        bReward = true;
        callback = cb;

        // With more than one reward, the gift icon moves 38 units left to make room for an "x N"
        // count label; a single reward shows no count.
        kado.transform.localPosition = new Vector3(rewardDto.rewardDatas.Count>1?-38:0, -66);
        UILabel label = kado.GetComponentInChildren<UILabel>();
        label.text = (rewardDto.rewardDatas.Count > 1) ? ("x " + rewardDto.rewardDatas.Count) : string.Empty;

        UI2DSprite[] sprites = panel.GetComponentsInChildren<UI2DSprite>();
        // One random color is used for every panel sprite, and each sprite's collider is resized
        // to the sprite so the click area matches.
        int colorIdx = UnityEngine.Random.Range(0, warnaPanel.Length);
        foreach (UI2DSprite item in sprites)
        {
            item.color = warnaPanel[colorIdx];

            BoxCollider box = item.GetComponentInChildren<BoxCollider>();
            if (box != null)
            {
                box.size = new Vector3(item.localSize.x, item.localSize.y, 1);
            }
        }

        UIButton button = giftMessage.GetComponentInChildren<UIButton>();
        EventDelegate onClickDelegate = new EventDelegate(this, "OnClick");
        EventDelegate.Set(button.onClick, onClickDelegate);

        // A coin flip picks the starting phase, and the random countDelay staggers when each
        // avatar next switches.
        if (UnityEngine.Random.Range(0,2)==0)
        {
            delayTime = 3000;
            countDelay = UnityEngine.Random.Range(0, delayTime);

            giftMessage.gameObject.SetActive(true);
            giftMessage.text = rewardDto.rewardDatas[UnityEngine.Random.Range(0, rewardDto.rewardDatas.Count)].message;
            nameLabel.gameObject.SetActive(false);
        }
        else
        {
            delayTime = 2000;
            countDelay = UnityEngine.Random.Range(0, delayTime);

            giftMessage.gameObject.SetActive(false);
            nameLabel.gameObject.SetActive(true);
        }

        dir = 0;
    }
	
	// Update is called once per frame
	void Update () {

        if (!bReward) return;

        // Seconds become milliseconds; a 0.016 s frame adds 16.
        countDelay += Mathf.RoundToInt(Time.deltaTime * 1000);

        if(dir==0)
        {
            // About a 1 in 90 chance each frame to start walking; the sign of the scale's x sets
            // which way the player faces.
            if (UnityEngine.Random.Range(0, 90) == 5)
            {
                dir = UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1;

                player.transform.localScale = new Vector3(Mathf.Abs(player.transform.localScale.x) * dir, player.transform.localScale.y);
                player.SetAnimState("walk", true, false, false);
                player.SetEkspresi(UnityEngine.Random.Range(0, 2) == 0 ? "senang" : "senang");
            }
        }
        else
        {
            // About a 1 in 160 chance each frame to stop; otherwise the avatar moves one unit per
            // frame and turns back past local x 450 or below 0.
            if (UnityEngine.Random.Range(0, 160) == 5)
            {
                dir = 0;
                player.SetAnimState("idle", true, false, false);
                player.SetEkspresi(UnityEngine.Random.Range(0, 2) == 0 ? "senang" : "senang");
                player.transform.localScale = new Vector3(Mathf.Abs(player.transform.localScale.x) * -1, player.transform.localScale.y);
            }
            else
            {
                this.transform.Translate(dir, 0, 0);
                player.SetAnimState("walk", true, false, false);

                if (dir > 0)
                {
                    if (transform.localPosition.x > 450)
                    {
                        dir = -dir;
                        player.transform.localScale = new Vector3(Mathf.Abs(player.transform.localScale.x) * dir, player.transform.localScale.y);
                    }
                }
                else
                {
                    if (transform.localPosition.x < 0)
                    {
                        dir = -dir;
                        player.transform.localScale = new Vector3(Mathf.Abs(player.transform.localScale.x) * dir, player.transform.localScale.y);
                    }
                }
            }
        }

        // When a phase runs out it switches: after the 2000 ms name phase the message shows for
        // 3000 ms, and after that the name returns.
        if(countDelay > delayTime)
        {
            if(delayTime == 2000)
            {
                delayTime = 3000;
                countDelay = 0;

                giftMessage.gameObject.SetActive(true);
                giftMessage.text = rewardDto.rewardDatas[UnityEngine.Random.Range(0, rewardDto.rewardDatas.Count)].message;
                nameLabel.gameObject.SetActive(false);
            }
            else
            {
                delayTime = 2000;
                countDelay = 0;

                giftMessage.gameObject.SetActive(false);
                nameLabel.gameObject.SetActive(true);
            }
        }
    }
}
