/*
 * Holds parallel lists of quotes and authors and copies one matching pair at random into Sentence
 * and Author.
 */
using UnityEngine;
using System.Collections.Generic;

public class Quote : MonoBehaviour 
{
	//Limit : 160 characters per line
	public string Sentence;
	public string Author;
	
	public List<string> AllSentences = new List<string>();
	public List<string> AllAuthors = new List<string>();
	
	public void SetQuote()
	{
		// Integer Range excludes the upper bound, so the index is valid for AllSentences;
		// AllAuthors needs at least as many entries.
		int RandomNumber = Random.Range(0, AllSentences.Count);
		Sentence = AllSentences[RandomNumber];
		Author = AllAuthors[RandomNumber];
	}
}
