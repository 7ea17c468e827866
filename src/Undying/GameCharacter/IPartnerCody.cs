/*
 * Declares the AI state enum and the partner contract, which joins IPartner and IPlayer with
 * AI-state control, assist requests and a large set of BeCallTo commands that each send the
 * partner to an interaction target. Most commands take the target GameObject and return a bool for
 * whether the call was taken. The crafting-style commands return a CraftResult, and some pair it
 * with a message string.
 */
using System;
using Undying.Inventory;
using UnityEngine;

namespace Undying.GameCharacter
{
    /// <summary>
    /// Folds two choices into four values: whether the partner follows or stays, and whether it
    /// attacks.
    /// </summary>
    public enum AIStateType
    {
        FollowAttack,
        FollowNotAttack,
        StayAttack,
        StayNotAttack
    }

    public interface IPartnerCody: IPartner, Player.IPlayer
    {
        bool IsNeedReassure { get; }

        AIStateType CurrentAIState { get; }
        void SetAIState(AIStateType targetType);

        bool AllowAttack { get; }

        bool IsAssistMoving { get; }
        /// <summary>
        /// The goal is looked up by a string key and returned as an untyped object, so callers must
        /// cast it.
        /// </summary>
        object GetGoalTarget(string goal);
        GameObject GetWorkTargetGameObject();
        IAssistableCommand AssistTargetCommand { get; }
        void ClearAssistRequest();
        bool BeCallToDoCommand(ICharacterCommand command);
        bool BeCallToTouchCat(GameObject catObj);
        bool BeCallToRemovePart(GameObject target);

        /// <summary>
        /// mainUpgrade is true when the caller omits it.
        /// </summary>
        bool BeCallToUpgradeCraftPlatform(GameObject craftPlatformObj, bool mainUpgrade = true);

        CraftResult BeCallToUpgrade(System.Object upgradable);

        (CraftResult result, string message) BeCallToCraft(GameObject craftPlatformObj, string recipeId, int craftCount, bool ignoreAbility, bool costPower);
        
        bool BeCallToHelpCraft(GameObject craftPlatformObj, string recipeId, bool costPower,int craftCount );

        CraftResult BeCallToCook(GameObject cookPlatformObj, bool costPower);

        CraftResult BeCallToCleanWater(GameObject cookPlatformObj, bool costPower);

        bool BeCallToPick(GameObject itemObj);

        bool BeCallToOpenLock(GameObject lockObj);

        bool BeCallToHide(GameObject hidePointObj);

        bool BeCallToPlant(GameObject plantPlatformObj, string plantId);
        bool BeCallToWatering(GameObject plantPlatformObj);
        bool BeCallToHarvest(GameObject plantPlatformObj);
        bool BeCallToReclaim(GameObject plantPlatformObj);
        bool BeCallToPlaceTrap(GameObject nestObj);
        bool BeCallToPrepareBoat(GameObject boatObj);
        
        bool BeCallToOut();

        /// <summary>
        /// Disassemble, mend and enhance all take the platform GameObject and an ItemReference for
        /// the item; enhance also takes an option key.
        /// </summary>
        public (CraftResult result, string message) BeCallToDisassemble(GameObject disassemblePlatformObj,
            ItemReference itemRef);
        public (CraftResult result, string message) BeCallToMendItem(GameObject disassemblePlatformObj,
            ItemReference itemRef);
        public (CraftResult result, string message) BeCallToEnhanceItem(GameObject disassemblePlatformObj,
            ItemReference itemRef,string optionKey);
        
        bool BeCallToFishing(GameObject fishingSpotObj);
        
        bool BeCallToFix(GameObject fixableObject);
        bool BeCallToHelpFix(GameObject fixableObject);
       
        bool BeCallToStudy(GameObject studyTarget);
        
        bool BeCallToOpenStorageSpot(GameObject storageSpot);

        bool BeCallToSit(GameObject smallSofa);
        bool BeCallToStandUp();
        
        bool BeCallToWateringNest(GameObject nest);
        bool BeRequestAssist(IAssistableCommand command);
        
        bool BeCallToDowngrade(GameObject upgradableObj, ItemMaterial[] materials);
        bool BeCallToCatBowlInteract(GameObject catBowlObj);
        bool BeCallToRemoveFix(GameObject target);
        /// <summary>
        /// Unlike the other commands, rescue returns nothing, so the caller gets no result for it.
        /// </summary>
        public void BeCallToRescue();
        bool BeCallToMining(GameObject ore, ItemReference toolItemRef);
    }
}
