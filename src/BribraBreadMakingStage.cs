public enum BribraBreadMakingStage
{
  PickBread,
  PickIngredients,
  PickDecoration,
  PickSauce,
  /// <summary>
  /// UNINITED shares the value of PickSauce, so the two cannot be told apart.
  /// </summary>
  UNINITED = PickSauce,
}
