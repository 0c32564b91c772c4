using HSP.LitJson;
using HSP;

namespace NE.Hsp
{
    /// <summary>
    /// Stub profile service. Getters ignore the index and return fixed values.
    /// </summary>
    public class HspProfileImpl
    {
        private static HspProfileImpl _instance = null;
        public static HspProfileImpl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HspProfileImpl();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Does nothing, so nothing is ever signalled for the given handle.
        /// </summary>
        public void LoadProfile(long[] memberNos, int count, int handle) {
        }
    	
    	// 상세 프로필 정보를 로드 처리
    	public void LoadDetailProfile(int profileNum,int handle) {
        }
    	
    	// MyProfile 로드 처리
    	public void LoadMyProfile(HSPMyProfile.HSPLoadMyProfileCB callback) {
        }

    	// 해당 인덱스의 memberNo 추출
    	public long GetMemberNo(int index) {
            // -1 here and in GetAge is the fixed answer for any index.
            return -1;
        }

    	// 해당 인덱스의 nickname 추출
    	public string GetNickname(int index) {
            // The string getters return null for any index, so callers must allow null.
            return null;
        }

    	// 해당 인덱스의 이미지 URL 추출
    	public string GetProfileImageURL(int index, bool isThumbnail) {
            return null;
        }

    	// 해당 인덱스의 마지막 로그인 추출 (YYYYMMDDHHMMSS)
    	public string GetLastLoginDate(int index) {
            return null;
        }

    	// 해당 인덱스의 나이 추출
    	public int GetAge(int index) {
            return -1;
        }

    	// 해당 인덱스의 성별 리턴
    	public int GetGender(int index) {
            // The gender is always 0.
            return 0;
        }

    	// 해당 인덱스의 한마디
    	public string GetTodayWords(int index) {
            return null;
        }

    	// 닉네임을 보고 처리
    	public void ReportNickname(string nickname, int handle) {
        }

    	// 생일을 보고
    	public void ReportBirthDate(int year, int month, int day, int handle) {
        }

    	// 성별을 보고
    	public void ReportGender(HSPDetailedProfile.HSPGender gender, int handle) {
        }

    	// 한마디 보고
    	public void ReportTodayWords(string todayWords, int handle) {
        }

     }
}
