/*
 * Replaces listed words in space-separated text with a fixed marker. profanityFilter splits the
 * input on spaces and collapses repeated letters in each word and in each list entry with
 * RemoveRepetedChars. It then compares each word with three word lists that are read by the same
 * index.
 */
using System.Text;
using UnityEngine;

public static class SwearWords {
	/// <summary>
	/// All three arrays are read with the same index, bounded by this array's length, so the other
	/// two must have at least as many entries.
	/// </summary>
	public static string[] swearWords = new string[]{
		"سالب", 
		"موجب", 
		"كس", 
		"كسها", 
		"كسهم", 
		"كسك", 
		"كستس", 
		"سكس", 
		"زب", 
		"زبه", 
		"زبة", 
		"زبهم", 
		"فحل", 
		"قحبة", 
		"قحبه", 
		"قحب", 
		"شرموطه", 
		"شرموطة", 
		"شرموط", 
		"بزاز", 
        "محون",
		"تمص", 
		"مص", 
		"محونه", 
		"محونة", 
		"نيك", 
		"انيك", 
		"أنيك", 
		"آنيك", 
		"إنيك", 
		"نيكك", 
		"انيكه", 
		"أنيكه", 
		"آنيكه", 
		"إنيكه", 
		"انيكة", 
		"أنيكة", 
		"آنيكة", 
		"إنيكة", 
		"انيكها", 
		"أنيكها", 
		"آنيكها", 
		"إنيكها", 
		"لحس"
	};
	/// <summary>
	/// Holds the same entries as swearWords, in the same order, each with one extra letter at the
	/// start.
	/// </summary>
	public static string[] swearWordsWithOBeginingOfTheWord = new string[]{
		"وسالب", 
		"وموجب", 
		"وكس", 
		"وكسها", 
		"وكسهم", 
		"وكسك", 
		"وكستس", 
		"وسكس", 
		"وزب", 
		"وزبه", 
		"وزبة", 
		"وزبهم", 
		"وفحل", 
		"وقحبة", 
		"وقحبه", 
		"وقحب", 
		"وشرموطه", 
		"وشرموطة", 
		"وشرموط", 
		"وبزاز", 
		"ومحون",
		"وتمص", 
		"ومص", 
		"ومحونه", 
		"ومحونة", 
		"ونيك", 
		"وانيك", 
		"وأنيك", 
		"وآنيك", 
		"وإنيك", 
		"ونيكك", 
		"وانيكه", 
		"وأنيكه", 
		"وآنيكه", 
		"وإنيكه", 
		"وانيكة", 
		"وأنيكة", 
		"وآنيكة", 
		"وإنيكة", 
		"وانيكها", 
		"وأنيكها", 
		"وآنيكها", 
		"وإنيكها", 
		"ولحس"
	};
	/// <summary>
	/// Holds the same entries again, each with two extra letters added at the start of the word,
	/// not the end.
	/// </summary>
	public static string[] swearWordsWithYaEndOfTheWord = new string[]{
		"ياسالب", 
		"ياموجب", 
		"ياكس", 
		"ياكسها", 
		"ياكسهم", 
		"ياكسك", 
		"ياكستس", 
		"ياسكس", 
		"يازب", 
		"يازبه", 
		"يازبة", 
		"يازبهم", 
		"يافحل", 
		"ياقحبة", 
		"ياقحبه", 
		"ياقحب", 
		"ياشرموطه", 
		"ياشرموطة", 
		"ياشرموط", 
		"يابزاز", 
		"يامحون",
		"ياتمص", 
		"يامص", 
		"يامحونه", 
		"يامحونة", 
		"يانيك", 
		"ياانيك", 
		"ياأنيك", 
		"ياآنيك", 
		"ياإنيك", 
		"يانيكك", 
		"ياانيكه", 
		"ياأنيكه", 
		"ياآنيكه", 
		"ياإنيكه", 
		"ياانيكة", 
		"ياأنيكة", 
		"ياآنيكة", 
		"ياإنيكة", 
		"ياانيكها", 
		"ياأنيكها", 
		"ياآنيكها", 
		"ياإنيكها", 
		"يالحس"
	};
	public static string profanityFilter (string enteredText) {
		string filteredText = string.Empty;
		// Only spaces split words, so attached punctuation blocks a match, and doubled spaces
		// produce empty words that come through as extra spaces.
		string[] words= enteredText.Split(' ');
		for(int i=0;i<words.Length;i++){
			// Runs of a repeated letter are collapsed on both sides before matching, so stretched
			// spellings still match.
			string testTheWord = RemoveRepetedChars(words[i],1);
			bool swearWordFound = false;
			for(int x=0;x<swearWords.Length;x++){
				// A match needs exact equality after collapsing, so a listed word inside a longer
				// word is not caught, and the loop keeps scanning after a hit.
				if(RemoveRepetedChars(swearWords[x],1) == testTheWord || RemoveRepetedChars(swearWordsWithOBeginingOfTheWord[x],1) ==  testTheWord || RemoveRepetedChars(swearWordsWithYaEndOfTheWord[x],1) == testTheWord){
					swearWordFound = true;
				}
			}
			if(swearWordFound==true){
				// Every word, kept or replaced, gets a space in front, so "a b" returns " a b".
				filteredText = filteredText+" "+"O_o";
			}else{
				filteredText = filteredText+" "+words[i];
			}
		}
		return filteredText;
	}
	public static string RemoveRepetedChars(string input, int maxRepeat) {
		if (input.Length == 0) return input;
		StringBuilder stringBuilder = new StringBuilder();
		char[] inputChars = input.ToCharArray();
		char lastChar = '\0';
		// Each run of one character becomes a single copy, so "heeello" gives "helo".
		for (int i = 0; i < input.Length; i++) {
			if (inputChars[i] == lastChar) continue;
			stringBuilder.Append(inputChars[i]);
			lastChar = inputChars[i];
		}
		return stringBuilder.ToString();
	}
}
