/*
 * On Start, picks the text at a language index from contents and writes it to the Text or to
 * sample.
 */
using UnityEngine;
using UnityEngine.UI ;
public class localizer : MonoBehaviour {

	public Text tx ;
	public string sample;
	public string[] contents ;
	public bool useTextUI = true;
	// Use this for initialization
	void Start () {
	
		int index  = 0;
		if(ui.language == SystemLanguage.Spanish ){
			index = 1;} 
		else if(ui.language == SystemLanguage.French ) {
			index = 2;}
		else if(ui.language == SystemLanguage.German ) {
			index = 3;}
		else if(ui.language == SystemLanguage.Russian ) {
			index = 4;}
		else if(ui.language == SystemLanguage.Japanese ) {
			index = 5;}
		else if(ui.language == SystemLanguage.Korean ) {
			index = 6;}
		else if(ui.language == SystemLanguage.ChineseSimplified || ui.language == SystemLanguage.Chinese  ) {
			index = 7;}
		// Falls back to index 0 when the entry is missing or empty, so Korean (6) with five
		// entries uses 0.
		if(contents.Length < index+1 || contents [index] == string.Empty  ){
			index = 0;
		}
		if (useTextUI) {
			// Turns literal backslash-n pairs into real line breaks.
			tx.text = contents [index ].Replace ("\\n", "\n");
		} else {
			sample = contents [index ].Replace ("\\n", "\n");
		}
	}
}
