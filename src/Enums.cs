/// <summary>
/// Named values shared by the game's scripts: truck terrain categories, race scoring modes, game
/// types, career tiers, race names, message-box cases and pickup kinds.
/// </summary>
public enum TruckCategory
{
    any,
    GrassFields,
    Blizzard_Hills,
    Sand_Dune_Mountains
}

public enum RaceCategory
{
    /// <summary>
    /// GUIController ends every mode but Point once the distance reaches GOAL. Point ends on
    /// points, and Time also ends on GoalTime outside daily games.
    /// </summary>
    Distance,
    Point,
    Catch,
    Time
}

public enum GameCategory
{
    Normal,
    Career,
    Daily
}

public enum CareerMode
{
    ROOKIE,
    CLUB,
    PRO
}

public enum RaceName
{
    QuickRace,
    THOUSAND_YARDS,
    SPEED_AGAINT_TIME,
    THIRTY_THOUSAND_POINT_CHALLENGE,
    HIGH_SCORING_MONSTER,
    THIRTYFIVE_THOUSAND_POINT_CHALLENGE,
    THE_RACE_AGAINST_TIME,
    FIVE_THOUSAND_YARD_CHALLENGE,
    SEVENTYFIVE_THOUSAND_YARD_CHALLENGE,
    CATCH_ME_IF_YOU_CAN,
    FORTY_THOUSAND_POINT_CHALLENGE,
    HIGH_FLYING_MACHINE,
    TEN_THOUSAND_YARD_CHALLENGE,
    TIME_ATTACK,
    FIFTEEN_THOUSAND_YARD_CHALLENGE,
    FIFTY_SECONDS_TO_GOAL,
    CATCH_UP,
    TRICK_ATTACK,
    BIG_FINISH,
    ROAD_TRIP,
    Rivalry
}

public enum MessageboxCase
{
    Music,
    Sound,
    Tilt,
    DailyBonus,
    WatchAds,
    ExitGame,
    IAPWaterLevel1,
    IAP3100,
    IAP6800,
    IAP16300,
    IAP34500,
    IAP85000,
    FirstBuyTruck,
    DailyChallenge
}

public enum PowerUpgrades
{
    Coins,
    fuel,
    speedBoost
}
