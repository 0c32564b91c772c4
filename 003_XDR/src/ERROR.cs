/// <summary>
/// Server result codes: 0 is success, and each error is a group base plus a small offset, so values
/// from different groups must never coincide.
/// </summary>
public sealed class ERROR
{
	/* =========================================================================
		E_XDORA에 대한 총 수치는 268435456(십진수) 이다.
		각 모듈마다 새로 E_XDORA가 추가될 경우 계산된 수치를 아래에 그대로 넣어줄것
	   ========================================================================= */
	const int E_DORLEREN				= 268435456;		// Server Error
	/// <summary>
	/// Offsets from E_DORLEREN: shop +8192, invite +12288, XRO common +15728640, game +16777216.
	/// </summary>
	const int E_DORLEREN_SHOP			= 268443648;		// Shop	
	const int E_DORLEREN_INVITE		= 268447744;		// Invite
	const int E_DORLEREN_GAME			= 285212672;		// Game
	const int E_XRO_COMMON			= 284164096;		// XRO Common
	
	// 바카라 에러 범위
	const int E_CASINO_BACCARAT		= 285233152;		// Casino Baccarat
	
	// 상점 에러 범위
	const int E_CASINO_REWARDSHOP		= 268443648;		// Casino Reward Shop

	/// <summary>
	/// Success is 0 here and in BACCARAT and REWARDSHOP, so a zero result means success whichever
	/// enum reads it.
	/// </summary>
	public enum COMMON : int
	{
		// 기본
		E_SUCCESS				= 0,
		/// <summary>
		/// Offsets here run from +1 to +19, far below the shop base at +8192.
		/// </summary>
		E_PLATFORM_ERROR		= E_DORLEREN + 1,

		E_CHECK_PAYLOAD			= E_DORLEREN + 2,
		E_GENERAL_ERROR			= E_DORLEREN + 3,
		E_INVALID_REQUEST		= E_DORLEREN + 4,
		E_UNKNOWN_PACKET		= E_DORLEREN + 5,
		E_PACKET_PROCESS		= E_DORLEREN + 6,
		E_HSP_AUTH				= E_DORLEREN + 7,
		E_LCS_AUTH				= E_DORLEREN + 8,
		E_GSSDK_REQUEST			= E_DORLEREN + 9,
		E_DB_ERROR				= E_DORLEREN + 10,
		E_REQUIRE_RESTORE		= E_DORLEREN + 11,
		E_KICK_BY_SELF			= E_DORLEREN + 12,
		E_INVALID_AGE			= E_DORLEREN + 13,
		E_SERVICE_PAUSE			= E_DORLEREN + 14,

		E_DIFFERENT_DEVICE_ID	= E_DORLEREN + 15,
		E_DIFFERENT_CLIENT_VERSION	= E_DORLEREN + 16,
		E_ROOM_NOT_FOUND = E_DORLEREN + 17,
		E_KICK_BY_MAINTENENCE = E_DORLEREN + 18,
		E_IP_ADDRESS_AUTH = E_DORLEREN + 19,

		
		// 초대
		E_IV_INVALID_STATE			= E_DORLEREN_INVITE + 1,
		E_IV_NETWORK_CLOSE			= E_DORLEREN_INVITE + 2,
		E_IV_OTHER_INVITE			= E_DORLEREN_INVITE + 3,
		E_IV_CANCEL_INVITE			= E_DORLEREN_INVITE + 4,
		E_IV_TIMEOUT_INVITE			= E_DORLEREN_INVITE + 5,
		
		// 아이템
		E_IT_INVALID_ITEM           = E_DORLEREN_SHOP + 1, // 존재하지 않는 아이템이거나 판매 상태가 '판매 안함'인 아이템
		E_IT_INVALID_ITEM_COUNT     = E_DORLEREN_SHOP + 2, // 아이템의 구입 수량이 잘못됨
		E_IT_OVER_MONEY             = E_DORLEREN_SHOP + 3, // 아이템 구입에 필요한 돈이 부족
		E_IT_MAX_BUY_COUNT          = E_DORLEREN_SHOP + 4, // 아이템을 너무 많이 구입함
		E_IT_NOT_EXIST_ITEM         = E_DORLEREN_SHOP + 5, // User_ItemList가 없음..(입장한 적이 없는 유저가 사용 요청)
		E_IT_ITEM_OVER_TIME         = E_DORLEREN_SHOP + 6, // 만료된 아이템을 입장 처리
		E_IT_ITEM_OVER_COUNT        = E_DORLEREN_SHOP + 7, // 수량이 초과된 아이템을 입장 처리
		E_IT_ITEM_NOT_EMPTY         = E_DORLEREN_SHOP + 8, // 소유한 아이템이 존재 함
		
	}
	
	
	/// <summary>
	/// Offsets start at 0, so E_XRO_GENERAL_ERROR is the base itself, unlike COMMON, whose offsets
	/// start at 1.
	/// </summary>
	public enum XRO : int
	{
		E_XRO_GENERAL_ERROR				= E_XRO_COMMON,
		E_XRO_ROOM_SERVER_TIMEOUT		= E_XRO_COMMON + 1,
		E_XRO_ROOM_SERVER_NOT_FOUND		= E_XRO_COMMON + 2,
		E_XRO_NOT_ALLOWED				= E_XRO_COMMON + 3,
		E_XRO_ROOM_NOT_FOUND			= E_XRO_COMMON + 4,
		E_XRO_ALREADY_IN_JOIN_ROOM_PROCESS	= E_XRO_COMMON + 5,
		E_XRO_JOINED_OTHER_TYPE_ROOM	= E_XRO_COMMON + 6,
		E_XRO_TOO_MANY_ROOM_TO_JOIN		= E_XRO_COMMON + 7,
		E_XRO_ROOM_FULL					= E_XRO_COMMON + 8,
		E_XRO_ALREADY_JOINED_ROOM		= E_XRO_COMMON + 9,
		E_XRO_NOT_JOINED_ROOM			= E_XRO_COMMON + 10,
	}
	
	/// <summary>
	/// The baccarat base is E_DORLEREN_GAME + 20480; its general error is the base itself, and
	/// offsets run up to +20.
	/// </summary>
	public enum BACCARAT : int
	{
		E_BACCARAT_SUCCESS						= 0,
		E_BACCARAT_GENERAL_ERROR				= E_CASINO_BACCARAT,
		E_BACCARAT_ACTION_NOT_PERMITTED			= E_CASINO_BACCARAT + 1,
		E_BACCARAT_NOT_BET_TIME					= E_CASINO_BACCARAT + 2,
		E_BACCARAT_NOT_EMPTY_SEAT				= E_CASINO_BACCARAT + 3,	// 이 번호에 해당하는 웹서버의 테이블에 대한 빈 의자가 있는지 체크
		E_BACCARAT_NOT_EMPTY_POT				= E_CASINO_BACCARAT + 4,	// 이 번호에 해당하는 웹서버의 테이블이 있는지 체크
		E_BACCARAT_INVALID_MIN_BET				= E_CASINO_BACCARAT + 5,	// 배팅 최저치를 넘기지 않음
		E_BACCARAT_INVALID_MAX_BET				= E_CASINO_BACCARAT + 6,	// 배팅 최대치를 넘기지 않음
		E_BACCARAT_INVALID_REBET				= E_CASINO_BACCARAT + 7,	// 자동재배팅 옵션 에러, 예를 들어 on인데 자동 재배팅을 쓸 돈이 없을수도 있고, off인데 자동 재배팅이 설정되어있을수도 있음.
		E_BACCARAT_INVALID_REBET_INFO			= E_CASINO_BACCARAT + 8,	// 자동재배팅 값 에러, on, off여부는 알지만 설정값을 받지 못함.
		E_BACCARAT_INVALID_CHIP					= E_CASINO_BACCARAT + 9,
		E_BACCARAT_INVALID_SEAT_NO				= E_CASINO_BACCARAT + 10,
		E_BACCARAT_INVALID_SEAT_RANGE			= E_CASINO_BACCARAT + 11,
		E_BACCARAT_INVALID_HAND_NO				= E_CASINO_BACCARAT + 12,
		E_BACCARAT_INVALID_POT_TYPE				= E_CASINO_BACCARAT + 13,
		E_BACCARAT_INVALID_POT_NO				= E_CASINO_BACCARAT + 14,
		E_BACCARAT_INVALID_PLAYER_DATA			= E_CASINO_BACCARAT + 15,
		E_BACCARAT_NOT_ENOUGH_MONEY				= E_CASINO_BACCARAT + 16,
		E_BACCARAT_INVALID_SIDE					= E_CASINO_BACCARAT + 17,	// P 또는 B에 대한 베팅이 아닌 이상한 값이 요청됨.
		E_BACCARAT_NOT_PLAY_USER				= E_CASINO_BACCARAT + 18,
		E_BACCARAT_NOT_MOVE_TIME				= E_CASINO_BACCARAT + 19,	// 옮길 수 없는 타임
		E_BACCARAT_ALREADY_SIT					= E_CASINO_BACCARAT + 20,	// 이미 앉아 있음
	}
	
	// 리워드 샵
	public enum REWARDSHOP : int
	{
		/// <summary>
		/// E_CASINO_REWARDSHOP equals E_DORLEREN_SHOP, so these offsets start at 9, clear of the E_IT
		/// codes at +1 to +8 in COMMON. New codes in either group must keep the two ranges apart.
		/// </summary>
		E_RS_SUCCESS				= 0,
		E_RS_INVALID_GOODS_CODE		= E_CASINO_REWARDSHOP + 9,	// 사용 할 수 없는 상품 코드
		E_RS_LOW_ITEM_COUNT			= E_CASINO_REWARDSHOP + 10,	// 구입수량 부족
		E_RS_NOT_OPEN_TIME			= E_CASINO_REWARDSHOP + 11,	// 구입 할 수 없는 시간
		E_RS_INVALID_VIP_GRADE		= E_CASINO_REWARDSHOP + 12,	// 구입 할 수 없는 VIP 등급
		E_RS_NOT_ENOUGH_CHIP		= E_CASINO_REWARDSHOP + 13,	// 칩 부족
		E_RS_NOT_ENOUGH_CARAT		= E_CASINO_REWARDSHOP + 14,	// 캐럿 부족

	}
}
