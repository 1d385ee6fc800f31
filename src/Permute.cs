public class Permute
{
	public Permute(){}
	
	private void swap(ref char a, ref char b)
	{
		// Swapping a value with itself by XOR would zero it, so equal values are skipped.
		if(a == b) return; // Bitwise swap of characters without using temp

		a ^= b;
		b ^= a;
		a ^= b;
	}
 
	// Used to initiate the string permuation, list should be of length > 1
	public void setper(char[] list)
	{
		int x = list.Length - 1;
		go(list, 0, x);
	}
 
	// Recursive function to generate string permutations
	private void go(char[] list, int k, int m)
	{
		int i;
		if (k == m)
		{
			// Output permutation. Format as needed. 
			string ans = string.Empty;
			foreach(char c in list)
			{
				ans += c;
			}
			BSDebugger.Log(ans);
		}
		else
			for (i = k; i <= m; i++)
			{
				swap(ref list[k], ref list[i]);
				go(list, k + 1, m);
				swap(ref list[k], ref list[i]);
			}
	}
}
