/*
 * Maps types to the objects the injector hands out, so commands and views receive the player,
 * grid, view and root through their [Inject] properties.
 */
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;

/// <summary>
/// Binds every injected class of the game: models and services once, commands anew for each
/// injection, booster commands and hand boosters under their BoosterType.
/// </summary>
public class GameContext : Context
{
    public GameContext(GameRoot gameRoot) : base(gameRoot)
    {
    }

    protected override void mapBindings()
    {
        // Binding the binder to itself lets BoosterActivateQueue and HandBoosterClearCommand look
        // up named bindings at run time.
        injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
        injectionBinder.Bind<GameRoot>().ToValue(contextView);
        // The view is looked up once, when bindings are mapped, so a MatchGameView must already
        // exist in the scene at that point.
        injectionBinder.Bind<MatchGameViewInterface>().ToValue(Object.FindObjectOfType<MatchGameView>());

        // Each injection of these gets one shared instance, so the board and the player's progress
        // are common to every command and view.
        injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton();
        injectionBinder.Bind<Grid>().ToSingleton();
        injectionBinder.Bind<ScoreMeter>().ToSingleton();
        injectionBinder.Bind<ActiveElementList>().ToSingleton();
        injectionBinder.Bind<ElementCreator>().ToSingleton();
        injectionBinder.Bind<BoosterActivateQueue>().ToSingleton();
        injectionBinder.Bind<HandBoosterSelection>().ToSingleton();
        injectionBinder.Bind<AssetPathProvider>().ToSingleton();
        injectionBinder.Bind<HandBoosterSpriteProvider>().ToSingleton();
        injectionBinder.Bind<ElementPayoutPrefabProvider>().ToSingleton();
        injectionBinder.Bind<TutorialSubject>().ToSingleton();
        injectionBinder.Bind<LoadingViewSubject>().ToSingleton();

        // These have no ToSingleton, so each GetInstance builds a fresh command, and per-command
        // fields such as ElementReplaceCommand's lists are not shared.
        injectionBinder.Bind<ElementMatchClearCommand>();
        injectionBinder.Bind<ColorMatchClearCommand>();
        injectionBinder.Bind<ElementReplaceCommand>();
        injectionBinder.Bind<ElementSelectCommand>();
        injectionBinder.Bind<HandBoosterClearCommand>();
        injectionBinder.Bind<BonusModeStartCommand>();
        injectionBinder.Bind<GameOverCommand>();
        injectionBinder.Bind<HunterAnimateCommand>();
        injectionBinder.Bind<ClamAnimateCommand>();
        injectionBinder.Bind<BoosterPurchaseCommand>();

        // The booster queue asks for BoosterCommand under the booster's type, so a SQUARE booster
        // gets BoosterSquare.
        injectionBinder.Bind<BoosterCommand>().To<BoosterStripeHorizontal>().ToName(BoosterType.STRIPE_HORIZONTAL);
        injectionBinder.Bind<BoosterCommand>().To<BoosterStripeVertical>().ToName(BoosterType.STRIPE_VERTICAL);
        injectionBinder.Bind<BoosterCommand>().To<BoosterDiagonals>().ToName(BoosterType.DIAGONALS);
        injectionBinder.Bind<BoosterCommand>().To<BoosterSquare>().ToName(BoosterType.SQUARE);
        injectionBinder.Bind<BoosterCommand>().To<BoosterSuperColor>().ToName(BoosterType.SUPER_COLOR);
        injectionBinder.Bind<BoosterCommand>().To<BoosterCommandHummer>().ToName(BoosterType.HUMMER);
        // HandBoosterClearCommand resolves the hand booster under this name and then runs the
        // command held in its booster property.
        injectionBinder.Bind<IHandBooster>().To<HandBoosterHummer>().ToName(BoosterType.HUMMER);
    }
}
