/*
 * Stores VIP status and the last gift claim date; GainToday compares calendar days.
 */
using System;
using Newtonsoft.Json;

/// <summary>
/// VIP 状态和每日礼包的领取日期
/// </summary>
public class Vip
{
    public bool IsVip;
    public DateTime mGainDate;

    [JsonIgnore]
    public bool GainToday
    {
        get { return mGainDate.Date == DateTime.Today; }
    }
}
