/*
 * Shows the statistics screen. Each show fills the stat texts from GameData.statistics and sets
 * the user's team logo and name images. The first show also builds a scrolling list of past
 * matches, grouped under season headers. Update watches Escape and the back button; either one
 * sets willDestroy on the statistics creator and fades back to the main menu. Input is ignored
 * while UIController reports a UI change in progress.
 */
using UnityEngine;

public class UIStatistics : MonoInstance<UIStatistics>, UIBase {

    public MyButton btBack;
    public MyText[] txtDataStat;
    public UIList dataList;
    public UIList matchList;

    public GameObject prefabMatchStatItem;
    /// <summary>
    /// Set after the first show builds the match list, so later shows reuse the same items instead
    /// of stacking another copy.
    /// </summary>
    private bool hasCreateMatchItems = false;

    public GUITexture imgLogo;
    public GUITexture imgName;
    
    void Start() {
    }

    void Update() {
        // Skipping input during a transition keeps a key press or click from starting a second UI
        // change mid-fade.
        if(MonoInstance<UIController>.instance.isChangingUI) {
            return;
        }
        if(Input.GetKeyDown(KeyCode.Escape)) {
            MonoInstance<UIStatisticsCreator>.instance.creator.willDestroy = true;
            MonoInstance<UIController>.instance.changeUI(
                MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, 
                UIChangeType.FADE
                );
            return;
        }
        if(btBack.isClick) {
            // The click flag is cleared here so a single click is handled only once.
            btBack.isClick = false;
            MonoInstance<UIStatisticsCreator>.instance.creator.willDestroy = true;
            MonoInstance<UIController>.instance.changeUI(
                MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, 
                UIChangeType.FADE
                );
        }
    }

    public void show() {

        GameController.showFeatureView(FeatureViewPosType.RIGHT);

        if(!hasCreateMatchItems) { 
            if(GameData.matchOpponentList.Count == 0) {
                // With no matches, one header-style item (setFace(true)) at the origin is both top
                // and bottom of the list, so the list still has bounds.
                UIMatchStatItem matchStatItem = (
                    Instantiate(prefabMatchStatItem) as GameObject
                    ).GetComponent<UIMatchStatItem>();

                matchStatItem.GetComponent<UIHideSwitcher>().renderCamera = matchList.listCamera;
                
                matchStatItem.transform.position = new Vector3(0, 0, 0);
                // Position is set before parenting, and Unity's parent setter keeps the world
                // position, so the item stays at these world coordinates.
                matchStatItem.transform.parent = matchList.transform;
                matchStatItem.setFace(true);
                
                matchList.topItem = matchStatItem.imgBack;
                matchList.bottomItem = matchStatItem.imgBack;
            } else {
                // j counts vertical slots of 0.168 units: each match takes one and each season
                // header takes one more. For seasons [1,1,2], match 0 goes to slot 0 and match 1
                // to slot 1. Header SEASON 1 goes to slot 2, match 2 to slot 3 and header SEASON 2
                // to slot 4. Each header therefore sits above its season's matches.
                int j = 0;
                for(int i=0;i<GameData.matchOpponentList.Count;i++) {
                    UIMatchStatItem matchStatItem = (
                        Instantiate(prefabMatchStatItem) as GameObject
                        ).GetComponent<UIMatchStatItem>();

                    matchStatItem.GetComponent<UIHideSwitcher>().renderCamera = matchList.listCamera;

                    matchStatItem.transform.position = new Vector3(0, j * 0.168f, 0);
                    matchStatItem.transform.parent = matchList.transform;
                    matchStatItem.setFace(false);

                    matchStatItem.userTeamLogo.texture = MonoInstance<TeamLogo>.instance.getSmallLogo(
                        (TeamName)GameData.matchUserTeamList[i]
                        );
                    matchStatItem.opponentTeamLogo.texture = MonoInstance<TeamLogo>.instance.getSmallLogo(
                        (TeamName)GameData.matchOpponentList[i]
                        );
                    matchStatItem.score.setText(GameData.matchResultList[i]);
                    
                    // The first match has the lowest y, so it marks the bottom of the list.
                    if(i == 0) {
                        matchList.bottomItem = matchStatItem.imgBack;
                    }
                    // The last match always gets a closing header, which becomes the list's top.
                    // Other matches get a header only where the next entry's season differs, and
                    // this order also keeps i+1 in range.
                    if (i == GameData.matchOpponentList.Count - 1) {
                        matchStatItem = (
                            Instantiate(prefabMatchStatItem) as GameObject
                            ).GetComponent<UIMatchStatItem>();

                        matchStatItem.GetComponent<UIHideSwitcher>().renderCamera = matchList.listCamera;

                        matchStatItem.transform.position = new Vector3(0, ++j * 0.168f, 0);
                        matchStatItem.transform.parent = matchList.transform;
                        matchStatItem.setFace(true);

                        matchList.topItem = matchStatItem.imgBack;
                        matchStatItem.season.setText(
                            "SEASON " + GameData.matchSeasonList[i].ToString()
                            );
                    } else if(GameData.matchSeasonList[i] != GameData.matchSeasonList[i+1]) {
                        matchStatItem = (
                            Instantiate(prefabMatchStatItem) as GameObject
                            ).GetComponent<UIMatchStatItem>();

                        matchStatItem.GetComponent<UIHideSwitcher>().renderCamera = matchList.listCamera;

                        matchStatItem.transform.position = new Vector3(0, ++j * 0.168f, 0);
                        matchStatItem.transform.parent = matchList.transform;
                        matchStatItem.setFace(true);

                        matchStatItem.season.setText(
                            "SEASON " + GameData.matchSeasonList[i].ToString()
                            );
                    }
                    j ++;
                }
            }
            hasCreateMatchItems = true;
        }
        gameObject.SetActiveRecursively(true);
        dataList.show();
        matchList.show();

        // Each text is paired with GameData.statistics by index, so the two orders must match.
        for(int i=0;i<txtDataStat.Length;i++) {
            txtDataStat[i].setText(GameData.statistics[i].ToString());
        }

        // Both images are looked up from the same team name held by UserCenter.
        imgLogo.texture = MonoInstance<TeamLogo>.instance.getLogo(UserCenter.getTeamName());
        imgName.texture = MonoInstance<TeamLogo>.instance.getName(UserCenter.getTeamName());
    }

    public void hide() {
        gameObject.SetActiveRecursively(false);
    }

    public bool isShowing() {
        return gameObject.active;
    }

    public BackgroundType getBackgroundType() {
        return BackgroundType.STADIUM;
    }

    public UIHeadType getHeadType() {
        return UIHeadType.COIN;
    }

    public HeadTitleType getHeadTitleType() {
        return HeadTitleType.STATS;
    }

    public void enableButtons() {
    }

    public void disableButtons() {
    }
}
