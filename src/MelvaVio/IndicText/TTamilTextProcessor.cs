using System.Collections.Generic;
using UnityEngine;


namespace MelvaVio.IndicText
{
    public class TTamilTextProcessor : TIndicTextProcessor
    {
        private enum ETamilMatraType
        {
            Vowel,
            Anusarga,
            VowelMatra,
            Consonent,
            Halant,
            Number,
            UnKnown,
        }
        
        private static List<char> vowels = new List<char>()
        {
            'அ','ஆ', 'இ', 'ஈ', 'உ', 'ஊ', 'எ', 'ஏ', 'ஐ', 'ஒ', 'ஓ', 'ஔ'
        };
        private static List<char> anusarga = new List<char>()
        {
            'ஂ','ஃ'
        };
        
        private static List<char> vowelMatra = new List<char>()
        {
            'ா','ி', 'ீ', 'ு', 'ூ', 'ெ', 'ே', 'ை', 'ொ', 'ோ', 'ௌ'
        };
        
        private static List<char> consonent = new List<char>()
        {
            'க', 'ங', 'ச', 'ஜ', 'ஞ', 'ட', 'ண', 'த', 'ந', 'ன', 'ப', 'ம', 'ய', 'ர', 'ற', 'ல', 'ள', 'ழ', 'வ', 'ஶ', 'ஷ', 'ஸ', 'ஹ',
        };
        
        private static List<char> halanth = new List<char>()
        {
            '்'
        };
        private static List<char> numbers = new List<char>()
        {
            '௦','௧', '௨', '௩', '௪', '௫', '௬', '௭', '௮', '௯'
            
        };

        static ETamilMatraType GetMatraType( char matra)
        {
            if (vowels.Contains(matra))
                return ETamilMatraType.Vowel;
            if (anusarga.Contains(matra))
                return ETamilMatraType.Anusarga;
            if (vowelMatra.Contains(matra))
                return ETamilMatraType.VowelMatra;
            if (consonent.Contains(matra))
                return ETamilMatraType.Consonent;
            if (numbers.Contains(matra))
                return ETamilMatraType.Number;
            if (halanth.Contains(matra))
                return ETamilMatraType.Halant;
            
            return ETamilMatraType.UnKnown;
        }
        
        
        protected static TTamilTextProcessor _instance;
        
        public static TTamilTextProcessor Instance
        {
            get {
                if (_instance == null)
                {
                    _instance = new TTamilTextProcessor();
                }
                return _instance;
            }

        }
        
        /// <summary>
        /// A matra attaches only to a consonant. For example, 'கா' gives one letter with Main 'க'
        /// and VowelMatra 'ா', while 'அா' gives two letters: the vowel and a standalone matra.
        /// </summary>
        protected override void UniscribeIndicRules(string text)
        {
            foreach (char glyph in text)
            {
                var glyphType = GetMatraType(glyph);

                // A vowel starts a new letter and stays pending so that an anusarga can join it.
                if (glyphType == ETamilMatraType.Vowel)
                {
                    GenerateLetterMesh();
                    m_Letter.Main = glyph;
                    
                }
                else if (glyphType == ETamilMatraType.Number)
                {
                    // Digits never combine: the pending letter is flushed, the digit is stored,
                    // and it is flushed again at once.
                    GenerateLetterMesh();
                    m_Letter.Main = glyph;
                    GenerateLetterMesh();
                }
                // check for Anusarga
                else if (glyphType == ETamilMatraType.Anusarga)
                {
                    // This branch always ends with a flush, so a pending letter never already
                    // holds an anusarga. The else path therefore runs only when nothing is
                    // pending, and it draws the sign on its own.
                    if (m_Letter.Main != '\u007F' && m_Letter.Anusarga == '\u007F')
                        m_Letter.Anusarga = glyph;
                    else
                    {
                        m_Letter.Main = glyph;
                    }
                    GenerateLetterMesh();
                }
                else if(glyphType == ETamilMatraType.VowelMatra)
                {
                    // check for VowelMatra Matra  
                    var existingMatraType = GetMatraType(m_Letter.Main);
                    // The matra joins the pending letter only if that letter's base is a consonant
                    // with an empty matra slot. Otherwise the pending letter and the matra are
                    // emitted as separate letters.
                    if (m_Letter.Main != '\u007F')
                    {
                        if (existingMatraType == ETamilMatraType.Consonent && m_Letter.VowelMatra == '\u007F')
                            m_Letter.VowelMatra = glyph;
                        else
                        {
                            GenerateLetterMesh();
                            m_Letter.Main = glyph;
                            GenerateLetterMesh();
                        }
                        
                    }
                    else
                    {
                        GenerateLetterMesh();
                        m_Letter.Main = glyph;
                        GenerateLetterMesh();
                    }
                }
                else if (glyphType == ETamilMatraType.Consonent)
                {
                    // check for consonent
                    GenerateLetterMesh();
                    // The consonant is left pending so that a following matra, halant or anusarga
                    // can attach to it.
                    m_Letter.Main = glyph;
                }
                else if (glyphType == ETamilMatraType.Halant)
                {
                    // CHeck for HALANT
                    var existingMatraType = GetMatraType(m_Letter.Main);
                    // The halant uses the VowelMatra slot, so a consonant holds either a matra or
                    // a halant but not both. For example, 'க்' followed by 'ா' yields two letters.
                    if (m_Letter.Main != '\u007F')
                    {
                        if (existingMatraType == ETamilMatraType.Consonent && m_Letter.VowelMatra == '\u007F')
                            m_Letter.VowelMatra = glyph;
                        else
                        {
                            GenerateLetterMesh();
                            m_Letter.Main = glyph;
                            GenerateLetterMesh();
                        }
                        
                        
                    }
                    else
                    {
                        GenerateLetterMesh();
                        m_Letter.Main = glyph;
                        GenerateLetterMesh();
                    }
                }
                else
                {
                    // Any unlisted character, such as a space or a Latin letter, ends the pending
                    // letter and is drawn with the font's space node.
                    GenerateLetterMesh();
                    m_Letter.Main = ' ';
                    GenerateLetterMesh();
                    
                }
            }
            // Flushes the letter still pending when the text ends.
            GenerateLetterMesh();
        }

        /// <summary>
        /// Looks up the font node keyed by Main plus VowelMatra when a matra or halant is attached,
        /// and by Main alone otherwise. If the font has no such node, the letter is dropped without
        /// a mesh. m_Letter is reset either way, so a call with nothing pending only clears state.
        /// </summary>
        protected override void GenerateLetterMesh()
        {
            
            if (m_Letter.Main != '\u007F')
            {
                TCharacterNode ch;
                if (m_Letter.VowelMatra != '\u007F')
                    ch = m_Font.GetNode(m_Letter.Main.ToString() + m_Letter.VowelMatra.ToString());
                else
                {
                    ch = m_Font.GetNode(m_Letter.Main.ToString());
                }
                if (ch != null)
                {
                    
                    var letter = new Mesh();

                    letter.vertices = ch.Vertices;
                    letter.uv = ch.UVs;
                    letter.triangles = ch.Triangles;
                    // Bounds are computed for the base glyph before the anusarga geometry is
                    // merged, and are computed again afterwards.
                    letter.RecalculateBounds();

                    if (m_Letter.Anusarga != '\u007F')
                        AddToLetterMesh(ref letter, m_Letter.Anusarga.ToString());
                    
                    
                    letter.RecalculateBounds();
                    letter.RecalculateNormals();
                    
                    m_LetterMeshes.Add(letter);
                    
                }
            }
            m_Letter = new TIndicLetter();
            
        }
    }
}
