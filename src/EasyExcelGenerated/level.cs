namespace EasyExcelGenerated
{
	// 关卡配置
	[global::System.Serializable]
	public class level : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 对应的关卡名称
		[UnityEngine.SerializeField]
		private System.Int32 _Name;
		// desc
		[UnityEngine.SerializeField]
		private string _Desc;
		// 对应的所属区域
		[UnityEngine.SerializeField]
		private System.Int32 _Region;
		// 对应的所属章节
		[UnityEngine.SerializeField]
		private System.Int32 _Section;
		// 对应的所属关卡
		[UnityEngine.SerializeField]
		private System.Int32 _Chaptor;
		// level 段内序号
		[UnityEngine.SerializeField]
		private System.Int32 _Index;
		// 分段关卡
		[UnityEngine.SerializeField]
		private System.Int32 _RoomNumber;
		// 分段开始关卡
		[UnityEngine.SerializeField]
		private System.Int32 _RoomIdxStart;
		// 分段结束关卡
		[UnityEngine.SerializeField]
		private System.Int32 _RoomIdxEnd;
		// Boss关卡对应的BossId
		[UnityEngine.SerializeField]
		private System.Int32 _BossId;
		// 对应BossId Item掉落下限
		[UnityEngine.SerializeField]
		private System.Int32 _BossItemNumberMin;
		// 对应BossId Item掉落上限
		[UnityEngine.SerializeField]
		private System.Int32 _BossItemNumberMax;
		// 对应敌人Item掉落下限
		[UnityEngine.SerializeField]
		private System.Int32 _EnemyItemNumberMin;
		// 对应敌人Item掉落上限
		[UnityEngine.SerializeField]
		private System.Int32 _EnemyItemNumberMax;
		// 通关点币掉落下限
		[UnityEngine.SerializeField]
		private System.Int32 _PassLevelCoinMin;
		// 通关点币掉落上限
		[UnityEngine.SerializeField]
		private System.Int32 _PassLevelCoinMax;
		// 挑战点币下限
		[UnityEngine.SerializeField]
		private System.Int32 _PassLevelCoin2Min;
		// 挑战点币上限
		[UnityEngine.SerializeField]
		private System.Int32 _PassLevelCoin2Max;
		// 关卡通关8星获得概率触发值
		[UnityEngine.SerializeField]
		private System.Single _PassLevel8AwardRate;
		// 关卡通关7星获得概率触发值
		[UnityEngine.SerializeField]
		private System.Single _PassLevel7AwardRate;
		// 关卡通关6星获得概率触发值
		[UnityEngine.SerializeField]
		private System.Single _PassLevel6AwardRate;
		// 关卡通关5星获得概率触发值
		[UnityEngine.SerializeField]
		private System.Single _PassLevel5AwardRate;
		// 关卡通关4星获得概率触发值
		[UnityEngine.SerializeField]
		private System.Single _PassLevel4AwardRate;
		// 关卡通关3星获得概率触发值
		[UnityEngine.SerializeField]
		private System.Single _PassLevel3AwardRate;
		// 掉落道具概率触发值
		[UnityEngine.SerializeField]
		private System.Int32 _ItemRate;
		// 掉落宝石的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _StoneRate;
		// 掉落特殊零件概率触发值
		[UnityEngine.SerializeField]
		private System.Single _SpecialPartRate;
		// 掉落普通零件的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _CommonPartRate;
		// 掉落装备的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _EquipmentRate;
		// 3倍元素掉落的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _Element3Rate;
		// 2倍元素掉落的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _Element2Rate;
		// 1倍元素掉落的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _Element1Rate;
		// 掉落金币的概率触发值
		[UnityEngine.SerializeField]
		private System.Single _CoinRate;
		// 掉落金币下限
		[UnityEngine.SerializeField]
		private System.Int32 _CoinMin;
		// 掉落金币上限
		[UnityEngine.SerializeField]
		private System.Int32 _CoinMax;
		// 掉落宝石的权值
		[UnityEngine.SerializeField]
		private System.Int32 _StoneBase;
		// 掉落宝石的类型权值
		[UnityEngine.SerializeField]
		private System.Int32 _StoneDropType;
		// 宝石类型的下限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneTypeMin;
		// 宝石类型的上限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneTypeMax;
		// 枪械宝石类型的下限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneGunTypeMin;
		// 枪械宝石类型的上限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneGunTypeMax;
		// 武器宝石类型的下限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneAttributeTypeMin;
		// 武器宝石类型的上限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneAttributeTypeMax;
		// 宝石星级的下限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneStarMin;
		// 宝石星级的上限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneStarMax;
		// 宝石技能的下限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneSkillMin;
		// 宝石技能的上限
		[UnityEngine.SerializeField]
		private System.Int32 _StoneSkillMax;
		// 装备的权值
		[UnityEngine.SerializeField]
		private System.Int32 _EquipmentBase;
		// 装备的类型概率触发数
		[UnityEngine.SerializeField]
		private System.Single _EquipmentDropType;
		// 装备类型的下限
		[UnityEngine.SerializeField]
		private System.Int32 _EquipmentTypeMin;
		// 装备类型的上限
		[UnityEngine.SerializeField]
		private System.Int32 _EquipmentTypeMax;
		// 紫色装备概率监听数
		[UnityEngine.SerializeField]
		private System.Single _EquipmentQuality5;
		// 橙色装备概率监听数
		[UnityEngine.SerializeField]
		private System.Single _EquipmentQuality4;
		// 金色装备概率监听数
		[UnityEngine.SerializeField]
		private System.Single _EquipmentQuality3;
		// 红色装备概率监听数
		[UnityEngine.SerializeField]
		private System.Single _EquipmentQuality2;
		// 墨绿色装备概率监听数
		[UnityEngine.SerializeField]
		private System.Single _EquipmentQuality1;
		// 特殊零件数量
		[UnityEngine.SerializeField]
		private System.Int32 _SpecialPartNumber;
		// 普通零件掉落ID1
		[UnityEngine.SerializeField]
		private System.Int32 _CommonPart1;
		// 普通零件掉落ID2
		[UnityEngine.SerializeField]
		private System.Int32 _CommonPart2;
		// 普通敌人配置Id1
		[UnityEngine.SerializeField]
		private System.Int32 _Enemy1;
		// 普通敌人配置Id2
		[UnityEngine.SerializeField]
		private System.Int32 _Enemy2;
		// 普通敌人配置Id3
		[UnityEngine.SerializeField]
		private System.Int32 _Enemy3;
		// 关卡进入剧情
		[UnityEngine.SerializeField]
		private System.Int32 _StoryEnter;
		// 关卡通关剧情
		[UnityEngine.SerializeField]
		private System.Int32 _StoryOut;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 对应的关卡名称
		/// </summary>
		public System.Int32 Name { get { return _Name; } }
		/// <summary>
		/// desc
		/// </summary>
		public string Desc { get { return _Desc; } }
		/// <summary>
		/// 对应的所属区域
		/// </summary>
		public System.Int32 Region { get { return _Region; } }
		/// <summary>
		/// 对应的所属章节
		/// </summary>
		public System.Int32 Section { get { return _Section; } }
		/// <summary>
		/// 对应的所属关卡
		/// </summary>
		public System.Int32 Chaptor { get { return _Chaptor; } }
		/// <summary>
		/// level 段内序号
		/// </summary>
		public System.Int32 Index { get { return _Index; } }
		/// <summary>
		/// 分段关卡
		/// </summary>
		public System.Int32 RoomNumber { get { return _RoomNumber; } }
		/// <summary>
		/// 分段开始关卡
		/// </summary>
		public System.Int32 RoomIdxStart { get { return _RoomIdxStart; } }
		/// <summary>
		/// 分段结束关卡
		/// </summary>
		public System.Int32 RoomIdxEnd { get { return _RoomIdxEnd; } }
		/// <summary>
		/// Boss关卡对应的BossId
		/// </summary>
		public System.Int32 BossId { get { return _BossId; } }
		/// <summary>
		/// 对应BossId Item掉落下限
		/// </summary>
		public System.Int32 BossItemNumberMin { get { return _BossItemNumberMin; } }
		/// <summary>
		/// 对应BossId Item掉落上限
		/// </summary>
		public System.Int32 BossItemNumberMax { get { return _BossItemNumberMax; } }
		/// <summary>
		/// 对应敌人Item掉落下限
		/// </summary>
		public System.Int32 EnemyItemNumberMin { get { return _EnemyItemNumberMin; } }
		/// <summary>
		/// 对应敌人Item掉落上限
		/// </summary>
		public System.Int32 EnemyItemNumberMax { get { return _EnemyItemNumberMax; } }
		/// <summary>
		/// 通关点币掉落下限
		/// </summary>
		public System.Int32 PassLevelCoinMin { get { return _PassLevelCoinMin; } }
		/// <summary>
		/// 通关点币掉落上限
		/// </summary>
		public System.Int32 PassLevelCoinMax { get { return _PassLevelCoinMax; } }
		/// <summary>
		/// 挑战点币下限
		/// </summary>
		public System.Int32 PassLevelCoin2Min { get { return _PassLevelCoin2Min; } }
		/// <summary>
		/// 挑战点币上限
		/// </summary>
		public System.Int32 PassLevelCoin2Max { get { return _PassLevelCoin2Max; } }
		/// <summary>
		/// 关卡通关8星获得概率触发值
		/// </summary>
		public System.Single PassLevel8AwardRate { get { return _PassLevel8AwardRate; } }
		/// <summary>
		/// 关卡通关7星获得概率触发值
		/// </summary>
		public System.Single PassLevel7AwardRate { get { return _PassLevel7AwardRate; } }
		/// <summary>
		/// 关卡通关6星获得概率触发值
		/// </summary>
		public System.Single PassLevel6AwardRate { get { return _PassLevel6AwardRate; } }
		/// <summary>
		/// 关卡通关5星获得概率触发值
		/// </summary>
		public System.Single PassLevel5AwardRate { get { return _PassLevel5AwardRate; } }
		/// <summary>
		/// 关卡通关4星获得概率触发值
		/// </summary>
		public System.Single PassLevel4AwardRate { get { return _PassLevel4AwardRate; } }
		/// <summary>
		/// 关卡通关3星获得概率触发值
		/// </summary>
		public System.Single PassLevel3AwardRate { get { return _PassLevel3AwardRate; } }
		/// <summary>
		/// 掉落道具概率触发值
		/// </summary>
		public System.Int32 ItemRate { get { return _ItemRate; } }
		/// <summary>
		/// 掉落宝石的概率触发值
		/// </summary>
		public System.Single StoneRate { get { return _StoneRate; } }
		/// <summary>
		/// 掉落特殊零件概率触发值
		/// </summary>
		public System.Single SpecialPartRate { get { return _SpecialPartRate; } }
		/// <summary>
		/// 掉落普通零件的概率触发值
		/// </summary>
		public System.Single CommonPartRate { get { return _CommonPartRate; } }
		/// <summary>
		/// 掉落装备的概率触发值
		/// </summary>
		public System.Single EquipmentRate { get { return _EquipmentRate; } }
		/// <summary>
		/// 3倍元素掉落的概率触发值
		/// </summary>
		public System.Single Element3Rate { get { return _Element3Rate; } }
		/// <summary>
		/// 2倍元素掉落的概率触发值
		/// </summary>
		public System.Single Element2Rate { get { return _Element2Rate; } }
		/// <summary>
		/// 1倍元素掉落的概率触发值
		/// </summary>
		public System.Single Element1Rate { get { return _Element1Rate; } }
		/// <summary>
		/// 掉落金币的概率触发值
		/// </summary>
		public System.Single CoinRate { get { return _CoinRate; } }
		/// <summary>
		/// 掉落金币下限
		/// </summary>
		public System.Int32 CoinMin { get { return _CoinMin; } }
		/// <summary>
		/// 掉落金币上限
		/// </summary>
		public System.Int32 CoinMax { get { return _CoinMax; } }
		/// <summary>
		/// 掉落宝石的权值
		/// </summary>
		public System.Int32 StoneBase { get { return _StoneBase; } }
		/// <summary>
		/// 掉落宝石的类型权值
		/// </summary>
		public System.Int32 StoneDropType { get { return _StoneDropType; } }
		/// <summary>
		/// 宝石类型的下限
		/// </summary>
		public System.Int32 StoneTypeMin { get { return _StoneTypeMin; } }
		/// <summary>
		/// 宝石类型的上限
		/// </summary>
		public System.Int32 StoneTypeMax { get { return _StoneTypeMax; } }
		/// <summary>
		/// 枪械宝石类型的下限
		/// </summary>
		public System.Int32 StoneGunTypeMin { get { return _StoneGunTypeMin; } }
		/// <summary>
		/// 枪械宝石类型的上限
		/// </summary>
		public System.Int32 StoneGunTypeMax { get { return _StoneGunTypeMax; } }
		/// <summary>
		/// 武器宝石类型的下限
		/// </summary>
		public System.Int32 StoneAttributeTypeMin { get { return _StoneAttributeTypeMin; } }
		/// <summary>
		/// 武器宝石类型的上限
		/// </summary>
		public System.Int32 StoneAttributeTypeMax { get { return _StoneAttributeTypeMax; } }
		/// <summary>
		/// 宝石星级的下限
		/// </summary>
		public System.Int32 StoneStarMin { get { return _StoneStarMin; } }
		/// <summary>
		/// 宝石星级的上限
		/// </summary>
		public System.Int32 StoneStarMax { get { return _StoneStarMax; } }
		/// <summary>
		/// 宝石技能的下限
		/// </summary>
		public System.Int32 StoneSkillMin { get { return _StoneSkillMin; } }
		/// <summary>
		/// 宝石技能的上限
		/// </summary>
		public System.Int32 StoneSkillMax { get { return _StoneSkillMax; } }
		/// <summary>
		/// 装备的权值
		/// </summary>
		public System.Int32 EquipmentBase { get { return _EquipmentBase; } }
		/// <summary>
		/// 装备的类型概率触发数
		/// </summary>
		public System.Single EquipmentDropType { get { return _EquipmentDropType; } }
		/// <summary>
		/// 装备类型的下限
		/// </summary>
		public System.Int32 EquipmentTypeMin { get { return _EquipmentTypeMin; } }
		/// <summary>
		/// 装备类型的上限
		/// </summary>
		public System.Int32 EquipmentTypeMax { get { return _EquipmentTypeMax; } }
		/// <summary>
		/// 紫色装备概率监听数
		/// </summary>
		public System.Single EquipmentQuality5 { get { return _EquipmentQuality5; } }
		/// <summary>
		/// 橙色装备概率监听数
		/// </summary>
		public System.Single EquipmentQuality4 { get { return _EquipmentQuality4; } }
		/// <summary>
		/// 金色装备概率监听数
		/// </summary>
		public System.Single EquipmentQuality3 { get { return _EquipmentQuality3; } }
		/// <summary>
		/// 红色装备概率监听数
		/// </summary>
		public System.Single EquipmentQuality2 { get { return _EquipmentQuality2; } }
		/// <summary>
		/// 墨绿色装备概率监听数
		/// </summary>
		public System.Single EquipmentQuality1 { get { return _EquipmentQuality1; } }
		/// <summary>
		/// 特殊零件数量
		/// </summary>
		public System.Int32 SpecialPartNumber { get { return _SpecialPartNumber; } }
		/// <summary>
		/// 普通零件掉落ID1
		/// </summary>
		public System.Int32 CommonPart1 { get { return _CommonPart1; } }
		/// <summary>
		/// 普通零件掉落ID2
		/// </summary>
		public System.Int32 CommonPart2 { get { return _CommonPart2; } }
		/// <summary>
		/// 普通敌人配置Id1
		/// </summary>
		public System.Int32 Enemy1 { get { return _Enemy1; } }
		/// <summary>
		/// 普通敌人配置Id2
		/// </summary>
		public System.Int32 Enemy2 { get { return _Enemy2; } }
		/// <summary>
		/// 普通敌人配置Id3
		/// </summary>
		public System.Int32 Enemy3 { get { return _Enemy3; } }
		/// <summary>
		/// 关卡进入剧情
		/// </summary>
		public System.Int32 StoryEnter { get { return _StoryEnter; } }
		/// <summary>
		/// 关卡通关剧情
		/// </summary>
		public System.Int32 StoryOut { get { return _StoryOut; } }
	}
}
