using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Hands out every index from 0 to count-1 exactly once, in random order.
/// </summary>
public class IndexRandom {
	
	
	// 配列の個数
	private int					m_count;
	
	
	// 乱数リスト
	private List<int>			m_list = new List<int>();
	
	
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="count">配列の個数</param>
	public IndexRandom(int count)
	{
		// 配列の個数を記憶
		m_count = count;
		
		// ランダム化リストを作成する
		Randomize();
	}
	
	
	/// <summary>
	/// コンストラクタ (封印)
	/// </summary>
	private IndexRandom()
	{
		// NOP
	}
	
	
	
	/// <summary>
	/// ランダム化
	/// </summary>
	public void Randomize()
	{
		// 候補
		List<int> candidate = new List<int>();
		
		for (int i=0; i<m_count; i++)
		{
			candidate.Add(i);
		}
		
		
		// リストクリア
		m_list.Clear();
		
		for (int i=0; i<m_count; i++)
		{
			// Random.Range's integer max is exclusive, so any remaining candidate can be picked.
			int rand = Random.Range(0, candidate.Count);
			
			// ランダム候補に追加
			m_list.Add(candidate[rand]);
			
			// 候補から削除
			candidate.RemoveAt(rand);
		}
	}
	
	
	/// <summary>
	/// 値を取得する
	/// </summary>
	public int GetValue()
	{
		// Returns -1 once all indexes are used, until Randomize is called again.
		if (m_list.Count == 0)
		{
			// インデックス値の個数を超えて値を取得しようとしている
			return -1;
		}
		
		int ret = m_list[0];
		
		m_list.RemoveAt(0);
		
		return ret;
	}
}
