using System.Collections.Generic;
using UnityEngine;


namespace MelvaVio.IndicText
{
    public class TTeluguTextProcessor : TIndicTextProcessor
    {
        private enum ETeluguMatraType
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
            'అ','ఆ', 'ఇ', 'ఈ', 'ఉ', 'ఊ', 'ఋ', 'ౠ', 'ఎ', 'ఏ','ఐ', 'ఒ', 'ఓ', 'ఔ'
        };
        private static List<char> anusarga = new List<char>()
        {
            'ఁ','ం', 'ః'
        };
        
        private static List<char> vowelMatra = new List<char>()
        {
            'ా','ి', 'ీ', 'ు', 'ూ', 'ృ', 'ౄ', 'ె', 'ే', 'ై', 'ొ', 'ో', 'ౌ'
        };
        
        private static List<char> consonent = new List<char>()
        {
            'క', 'ఖ', 'గ', 'ఘ', 'ఙ', 'చ', 'ఛ', 'జ', 'ఝ', 'ఞ', 'ట', 'ఠ', 'డ', 'ఢ', 'ణ', 'త', 'థ', 'ద' ,'ధ', 'న',  'ప','ఫ', 'బ','భ', 'మ', 'య', 'ర', 'ఱ', 'ల',  'ళ', 'వ','శ', 'ష','స','హ'
        };
        
        private static List<char> halanth = new List<char>()
        {
            '్'
        };
        private static List<char> numbers = new List<char>()
        {
            '౦','౧', '౨', '౩', '౪', '౫', '౬', '౭', '౮', '౯'
            
        };
        
        protected static TTeluguTextProcessor _instance;
        
        public static TTeluguTextProcessor Instance
        {
            get {
                if (_instance == null)
                {
                    _instance = new TTeluguTextProcessor();
                }

                return _instance;
            }

        }

        /// <summary>
        /// The constructor is protected, so code outside subclasses reaches the processor through
        /// Instance.
        /// </summary>
        protected TTeluguTextProcessor()
        {
        }

        ETeluguMatraType GetMatraType( char matra)
        {
            if (vowels.Contains(matra))
                return ETeluguMatraType.Vowel;
            if (anusarga.Contains(matra))
                return ETeluguMatraType.Anusarga;
            if (vowelMatra.Contains(matra))
                return ETeluguMatraType.VowelMatra;
            if (consonent.Contains(matra))
                return ETeluguMatraType.Consonent;
            if (numbers.Contains(matra))
                return ETeluguMatraType.Number;
            if (halanth.Contains(matra))
                return ETeluguMatraType.Halant;
            
            return ETeluguMatraType.UnKnown;
        }
        
        protected override void UniscribeIndicRules(string text)
        {
            foreach (char glyph in text)
            {
                var matraType = GetMatraType(glyph)  ;
                // This is read from Main before any branch changes m_Letter, so it describes the
                // pending letter's base. When nothing is pending, it is UnKnown.
                var existingMatraType = GetMatraType(m_Letter.Main);

                // A vowel starts a new letter and is left pending so that an anusarga can join it.
                if (matraType == ETeluguMatraType.Vowel)
                {
                    GenerateLetterMesh();
                    m_Letter.Main = glyph;
                    
                }
                else if (matraType == ETeluguMatraType.Number)
                {
                    // Digits are emitted on their own and never combined.
                    GenerateLetterMesh();
                    m_Letter.Main = glyph;
                    GenerateLetterMesh();
                }
                else if (matraType == ETeluguMatraType.Anusarga)
                {
                    // Every path here ends with a flush, so a pending letter never already holds
                    // an anusarga. The else path runs only when nothing is pending, and it draws
                    // the sign alone.
                    if (m_Letter.Main != '\u007F' && m_Letter.Anusarga == '\u007F')
                        m_Letter.Anusarga = glyph;
                    else
                    {
                        m_Letter.Main = glyph;
                    }
                    GenerateLetterMesh();
                }
                else if(matraType == ETeluguMatraType.VowelMatra)
                {
                    // A matra attaches only to a consonant base whose matra slot is empty.
                    // Otherwise the pending letter and the matra become separate letters.
                    if (m_Letter.Main != '\u007F')
                    {
                        if (existingMatraType == ETeluguMatraType.Consonent && m_Letter.VowelMatra == '\u007F')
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
                else if (matraType == ETeluguMatraType.Consonent)
                {
                    // Starts a new letter. With no base set, the flush emits nothing but still
                    // resets m_Letter.
                    if (m_Letter.Main == '\u007F')
                    {
                        GenerateLetterMesh();
                        m_Letter.Main = glyph;
                    }
                    else
                    {
                        if (m_Letter.VowelMatra != '\u007F')
                        {
                            // A pending halant turns this consonant into a subjoined form. The
                            // halant+consonant pair goes into Otthulu and the slot is cleared, so
                            // more halants, a matra or an anusarga can still attach. For example,
                            // 'క్షా' becomes one letter with Main 'క', Otthulu ['్ష'] and
                            // VowelMatra 'ా'.
                            if (GetMatraType(m_Letter.VowelMatra) == ETeluguMatraType.Halant)
                            {
                                // This is the ottulu scenario
                                m_Letter.Otthulu.Add( (m_Letter.VowelMatra.ToString() + glyph.ToString()));
                                m_Letter.VowelMatra = '\u007F';
                            }
                            else
                            {
                                // A real matra ends the letter, so this consonant starts a new
                                // one.
                                GenerateLetterMesh();
                                m_Letter.Main = glyph;
                            }
                            
                        }
                        else
                        {
                            GenerateLetterMesh();
                            m_Letter.Main = glyph;
                        }
                    }
                }
                else if (matraType == ETeluguMatraType.Halant)
                {
                    // CHeck for HALANT
                    if (m_Letter.Main != '\u007F')
                    {
                        // The halant shares the VowelMatra slot, so after a matra it is emitted as
                        // a letter of its own.
                        if (existingMatraType == ETeluguMatraType.Consonent && m_Letter.VowelMatra == '\u007F')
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
                    // Any unlisted character ends the pending letter and is drawn with the font's
                    // space node.
                    GenerateLetterMesh();
                    m_Letter.Main = ' ';
                    GenerateLetterMesh();
                    
                }
                
            }
            // Flushes the last pending letter.
            GenerateLetterMesh();
        }

        /// <summary>
        /// The base node is keyed by Main plus VowelMatra, or by Main alone, so the otthulu never
        /// affect which base glyph is chosen. If the base node is missing, the whole letter is
        /// dropped, conjunct parts included. Otherwise each Otthulu entry is merged in list order,
        /// followed by the anusarga.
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

                if (ch == null)
                {
                    m_Letter = new TIndicLetter();
                    return;
                }

                var letter = new Mesh();
                letter.vertices = ch.Vertices;
                letter.uv = ch.UVs;
                letter.triangles = ch.Triangles;
                letter.RecalculateBounds();
                
                foreach (var otthulu in m_Letter.Otthulu)
                {
                    AddToLetterMesh(ref letter, otthulu);
                }
                

                
                // Bounds are refreshed after the otthulu are merged and before the anusarga is
                // added, and then again at the end.
                letter.RecalculateBounds();
                if (m_Letter.Anusarga != '\u007F')
                {
                    AddToLetterMesh(ref letter, m_Letter.Anusarga.ToString());
                }

                letter.RecalculateBounds();
                letter.RecalculateNormals();
                    
                m_LetterMeshes.Add(letter);
                
                
            }
            // Resets m_Letter for the next letter. The missing-node path above does the same
            // before it returns.
            m_Letter = new TIndicLetter();
            
        }
    }
}
