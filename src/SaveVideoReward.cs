/*
 * Saved video rewards: the reward list, a count of videos watched, and a special reward.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class SaveVideoReward
{
    public List<InfoVideoReward> infoVideoReward;
    public int countWatchVideoReward;
    public ListItemRewardInfo specialReward;
}
