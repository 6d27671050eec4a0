namespace ExtraGenerationExtensions {
	public static class CharArrayExtensions {
		/// <summary>
		/// A copy of the layout mirrored across its vertical axis: each row's columns reversed.
		/// </summary>
		public static char[,] FlipVertical(this char[,] symbols) {
			int rows = symbols.GetLength(0);
			int cols = symbols.GetLength(1);
			char[,] flipped = new char[rows, cols];
			for (int row = 0; row < rows; row++) {
				for (int col = 0; col < cols; col++) {
					flipped[row, cols - 1 - col] = symbols[row, col];
				}
			}
			return flipped;
		}
	}
}
