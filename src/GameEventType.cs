/*
 * Defines GameEventType, the one list of event kinds shared across the game, grouped by source:
 * run actions and mode changes, menu buttons, Facebook and Twitter results, tile changes, store
 * and billing callbacks, ads, missions, pickups and rating prompts. No member sets a value, so
 * each one is numbered from zero in the order it is declared. Wherever an event is kept as a
 * number, adding or moving a member above it changes what that number means.
 */
using UnityEngine;

public enum GameEventType
{
    
    // Run game events
    PlayerTurnedRight,
    PlayerTurnedLeft,
    PlayerJumped,
    PlayerSlided,
    PlayerMadeMistake,
    PlayerExitMistakeMode,
    EnteredRunningMode,
    EnteredCinematicMode,
    EnteredEndGameMode,
    EnteredMainMenu,
    PlayerDied,

    // From menu actions
	TwitScoreButtonPressed,
	GetMoreCoinsMenuPostToFacebookButtonPressed,
	GetMoreCoinsMenuFollowUsOnTwitterButtonPressed,
    
    // Facebook
    FacebookSessionOpened,
    FacebookLoginFailedEvent,
    FacebookDialogCompletedWithURL,
	FacebookDialogFailedEvent,
	FacebookDialogCompleted,
	FacebookGraphRequestCompletedEvent,
    FacebookCustomRequestFailed,
	FacebookComposerCompletedEvent,
	FacebookReauthorizationSuccededEvent,
	FacebookReauthorizationFailedEvent,
	FacebookShareDialogFailedEvent,
	FacebookShareDialogSuccededEvent,
	FacebookImageSuccessfullyPosted,
	FacebookImagePostFailed,

    // Twitter events
    TwitterLoginRequested,
    TwitterLoginSucceeded,
    TwitterLoginFailed,
    TwitterRequestDidFailEvent,
    TwitterRequestDidFinishEvent,
    TwitterRequest,
    TwitterPostImageRequest,

    // Tile change mode event
    TileDestroyed,

    // In app-purcahses
    ProductListReceivedEvent,
    PurchaseSuccessfulEvent,
    BuyMoonshinesRequest,
    TransactionUpdatedEvent,
    ProductListRequestFailedEvent,
    PurchaseFailedEvent,
    PurchaseCancelledEvent,
    RestoreTransactionsFailedEvent,
    RestoreTransactionsFinishedEvent,
    ProductPurchaseAwaitingConfirmationEvent,
    PaymentQueueUpdatedDownloadsEvent,

    /// <summary>
    /// A second group of purchase events, with its own names for billing support, inventory queries
    /// and product consumption, separate from the store callbacks above.
    /// </summary>
    BillingSupportedEvent,
    BillingNotSupportedEvent,
    QueryInventorySucceededEvent,
    QueryInventoryFailedEvent,
    PurchaseCompleteAwaitingVerificationEvent,
    ProductConsumtionFailedEvent,

    // Ads
    DidCloseInterstitialEvent,
    DoNotRemoveAdsButtonPressed,
    RemoveAdsButtonPressed,
    DidFailToLoadInterstitial,
    DidClickInterstitial,
    
    // Missions/Objectives
    SprintFinished,
    ObjectivesNextButtonClicked,
    OneMillionPoints,

    // Moonshine/Sugar
    MagnetTaken,
    SpeedBoostTaken,
    ShieldTaken,
    MoonshineTaken,
    /// <summary>
    /// A separate value from PlayerMadeMistake; the two are not aliases.
    /// </summary>
    MistakeMade,

    // Rate It quotes
    RateItButtonPressed,
    RateItNoThanksButtonPressed,
    RateItRemindMeLaterButtonPressed
}
