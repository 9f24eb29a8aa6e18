using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class StringResources
    {
        private static ResourceManager resourceManager;

        private static CultureInfo resourceCulture;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (object.ReferenceEquals(resourceManager, null))
                {
                    ResourceManager manager = new ResourceManager("6N23c4qbnUOgMOiGJKw.650JxnqPkutfDHTdUIU", typeof(StringResources).Assembly);
                    resourceManager = manager;
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Text001()
        {
            return Manager.GetString(am.bu("XwAzAEQAXwBFAHgAdAByAHUAZABlAA=="), resourceCulture);
        }

        internal static string Text002()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text003()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text004()
        {
            return Manager.GetString(am.bu("QQBiAG8AcgB0AA=="), resourceCulture);
        }

        internal static string Text005()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text006()
        {
            return Manager.GetString(am.bu("QQBkAHYAYQBuAGMAZQBkAA=="), resourceCulture);
        }

        internal static string Text007()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text008()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text009()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text010()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text011()
        {
            return Manager.GetString(am.bu("QQBOAEQAXwBSAEUATABBAFQARQBEAF8ATQBPAFAAUwA="), resourceCulture);
        }

        internal static string Text012()
        {
            return Manager.GetString(am.bu("QQBOAEQAXwBSAEUATABBAFQARQBEAF8AUABSAEkATQBTAA=="), resourceCulture);
        }

        internal static string Text013()
        {
            return Manager.GetString(am.bu("QQBwAHAAbAB5AF8AVAByAGEAbgBzAGYAbwByAG0AYQB0AGkAbwBuAHMA"), resourceCulture);
        }

        internal static string Text014()
        {
            return Manager.GetString(am.bu("QQBSAEMAXwBFAEQASQBUAF8AMQA="), resourceCulture);
        }

        internal static string Text015()
        {
            return Manager.GetString(am.bu("QQBSAEMAXwBFAEQASQBUAF8AMgA="), resourceCulture);
        }

        internal static string Text016()
        {
            return Manager.GetString(am.bu("QQBSAEMAXwBFAEQASQBUAF8AMwA="), resourceCulture);
        }

        internal static string Text017()
        {
            return Manager.GetString(am.bu("QQByAGMAXwBGAGkAdAA="), resourceCulture);
        }

        internal static string Text018()
        {
            return Manager.GetString(am.bu("QQByAHIAYQB5AF8AQwBvAHAAeQA="), resourceCulture);
        }

        internal static string Text019()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text020()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text021()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text022()
        {
            return Manager.GetString(am.bu("QgByAGUAYQBrAF8AQQB0AF8ASQBuAHQAZQByAHMAZQBjAHQAaQBvAG4AcwA="), resourceCulture);
        }

        internal static string Text023()
        {
            return Manager.GetString(am.bu("QgByAGUAYQBrAF8AQQB0AF8AUABvAGkAbgB0AHMA"), resourceCulture);
        }

        internal static string Text024()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text025()
        {
            return Manager.GetString(am.bu("QwBBAE0AQgBBAE0AXwBUAEgASQBOAEsASQBOAEcA"), resourceCulture);
        }

        internal static string Text026()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text027()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text028()
        {
            return Manager.GetString(am.bu("QwBBAE4AQwBFAEwAXwBPAFAARQBSAEEAVABJAE8ATgA="), resourceCulture);
        }

        internal static string Text029()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text030()
        {
            return Manager.GetString(am.bu("QwBIAEEATgBHAEkATgBHAF8ARABFAFAAVABIAEkATgBDAFIARQBNAEUATgBUAA=="), resourceCulture);
        }

        internal static string Text031()
        {
            return Manager.GetString(am.bu("QwBIAEEATgBHAEkATgBHAF8ARgBJAE4AQQBMAEQARQBQAFQASABJAE4AQwBSAEUATQBFAE4AVAA="), resourceCulture);
        }

        internal static string Text032()
        {
            return Manager.GetString(am.bu("QwBIAEEATgBHAEkATgBHAF8AVABBAFIARwBFAFQARABFAFAAVABIAA=="), resourceCulture);
        }

        internal static string Text033()
        {
            return Manager.GetString(am.bu("QwBJAFIAQwBMAEUAXwBFAEQASQBUAF8AMQA="), resourceCulture);
        }

        internal static string Text034()
        {
            return Manager.GetString(am.bu("QwBJAFIAQwBMAEUAXwBFAEQASQBUAF8AMgA="), resourceCulture);
        }

        internal static string Text035()
        {
            return Manager.GetString(am.bu("QwBsAGUAYQByAF8ATABhAHkAZQByAA=="), resourceCulture);
        }

        internal static string Text036()
        {
            return Manager.GetString(am.bu("QwBMAEkAQwBLAF8ATwBLAF8AVABPAF8AQwBPAE4ARgBJAFIATQA="), resourceCulture);
        }

        internal static string Text037()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text038()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text039()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text040()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text041()
        {
            return Manager.GetString(am.bu("QwByAGUAYQB0AGUAXwBOAGUAdwBfAEYAaQBsAGUA"), resourceCulture);
        }

        internal static string Text042()
        {
            return Manager.GetString(am.bu("QwBSAEUAQQBUAEUAXwBOAEUAVwBfAEwAQQBZAEUAUgA="), resourceCulture);
        }

        internal static string Text043()
        {
            return Manager.GetString(am.bu("RABBAFQAQQBfAE0ATwBEAEkARgBJAEUARAA="), resourceCulture);
        }

        internal static string Text044()
        {
            return Manager.GetString(am.bu("RABlAGYAYQB1AGwAdAA="), resourceCulture);
        }

        internal static string Text045()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text046()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBDAE8ATgBGAEkAUgBNAA=="), resourceCulture);
        }

        internal static string Text047()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBDAE8ATgBGAEkAUgBNADIA"), resourceCulture);
        }

        internal static string Text048()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBFAE4AVABJAFQASQBFAFMA"), resourceCulture);
        }

        internal static string Text049()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBFAE4AVABJAFQAWQA="), resourceCulture);
        }

        internal static string Text050()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBMAEEAWQBFAFIA"), resourceCulture);
        }

        internal static string Text051()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBMAEEAWQBFAFIAUwA="), resourceCulture);
        }

        internal static string Text052()
        {
            return Manager.GetString(am.bu("RABlAGwAZQB0AGUAXwBNAGEAYwBoAGkAbgBlAE8AcAA="), resourceCulture);
        }

        internal static string Text053()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBNAE8AUAA="), resourceCulture);
        }

        internal static string Text054()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBNAE8AUABTAA=="), resourceCulture);
        }

        internal static string Text055()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBQAEEAUgBUAA=="), resourceCulture);
        }

        internal static string Text056()
        {
            return Manager.GetString(am.bu("RABlAGwAZQB0AGUAXwBQAGEAcgB0ADIA"), resourceCulture);
        }

        internal static string Text057()
        {
            return Manager.GetString(am.bu("RABFAEwARQBUAEUAXwBQAEEAUgBUAFMA"), resourceCulture);
        }

        internal static string Text058()
        {
            return Manager.GetString(am.bu("RABlAHAAdABoAA=="), resourceCulture);
        }

        internal static string Text059()
        {
            return Manager.GetString(am.bu("RAByAGEAZwA="), resourceCulture);
        }

        internal static string Text060()
        {
            return Manager.GetString(am.bu("RABSAEEARwBfAEUATgBUAEkAVABZAF8AMQA="), resourceCulture);
        }

        internal static string Text061()
        {
            return Manager.GetString(am.bu("RABSAEEARwBfAE0AQQBDAEgASQBOAEkATgBHAF8ATwBSAEkARwBJAE4A"), resourceCulture);
        }

        internal static string Text062()
        {
            return Manager.GetString(am.bu("RABSAEEARwBfAE0ATwBEAEUA"), resourceCulture);
        }

        internal static string Text063()
        {
            return Manager.GetString(am.bu("RABSAEEARwBfAFAATwBJAE4AVAA="), resourceCulture);
        }

        internal static string Text064()
        {
            return Manager.GetString(am.bu("RABSAEEARwBfAFAATwBJAE4AVAAxAA=="), resourceCulture);
        }

        internal static string Text065()
        {
            return Manager.GetString(am.bu("RABSAEEARwBfAFMAVABBAFIAVABfAFAATwBJAE4AVAA="), resourceCulture);
        }

        internal static string Text066()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text067()
        {
            return Manager.GetString(am.bu("RAByAGEAdwBfAGEAXwBQAG8AaQBuAHQAXwBMAGkAcwB0AA=="), resourceCulture);
        }

        internal static string Text068()
        {
            return Manager.GetString(am.bu("RAByAGEAdwBfAGEAXwBQAG8AbAB5AGwAaQBuAGUA"), resourceCulture);
        }

        internal static string Text069()
        {
            return Manager.GetString(am.bu("RAByAGEAdwBfAGEAXwBSAGUAYwB0AGEAbgBnAGwAZQA="), resourceCulture);
        }

        internal static string Text070()
        {
            return Manager.GetString(am.bu("RABSAEEAVwBfAFIARQBDAFQAQQBOAEcATABFAF8AMQA="), resourceCulture);
        }

        internal static string Text071()
        {
            return Manager.GetString(am.bu("RABSAEEAVwBfAFIARQBDAFQAQQBOAEcATABFAF8AMgA="), resourceCulture);
        }

        internal static string Text072()
        {
            return Manager.GetString(am.bu("RAByAGEAdwBfAFQAZQB4AHQA"), resourceCulture);
        }

        internal static string Text073()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text074()
        {
            return Manager.GetString(am.bu("RABYAEYAXwBTAEUAQwBUAEkATwBOAFMAXwBSAEUAQQBEAA=="), resourceCulture);
        }

        internal static string Text075()
        {
            return Manager.GetString(am.bu("RABYAEYAXwBVAE4ASABBAE4ARABMAEUARABfAEUATgBUAEkAVABZAA=="), resourceCulture);
        }

        internal static string Text076()
        {
            return Manager.GetString(am.bu("RABYAEYAXwBVAE4ASABBAE4ARABMAEUARABfAEUAWABUAFIAVQBTAEkATwBOAA=="), resourceCulture);
        }

        internal static string Text077()
        {
            return Manager.GetString(am.bu("RABYAEYAXwBVAE4ASwBOAE8AVwBOAF8AUABPAEwAWQBfAEUATgBUAEkAVABZAA=="), resourceCulture);
        }

        internal static string Text078()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text079()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text080()
        {
            return Manager.GetString(am.bu("RQBEAEkAVABfAFAATwBJAE4AVABMAEkAUwBUAF8AMQA="), resourceCulture);
        }

        internal static string Text081()
        {
            return Manager.GetString(am.bu("RQBEAEkAVABfAFAATwBMAFkAXwAxAA=="), resourceCulture);
        }

        internal static string Text082()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text083()
        {
            return Manager.GetString(am.bu("RQBuAGcAcgBhAHYAZQA="), resourceCulture);
        }

        internal static string Text084()
        {
            return Manager.GetString(am.bu("RQBOAFQASQBUAFkAXwBNAE8AVgBFAF8AMQA="), resourceCulture);
        }

        internal static string Text085()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text086()
        {
            return Manager.GetString(am.bu("RQBuAHQAaQB0AHkAXwBSAGUAbwByAGQAZQByAA=="), resourceCulture);
        }

        internal static string Text087()
        {
            return Manager.GetString(am.bu("RQBOAFQASQBUAFkAXwBSAE8AVABBAFQARQBfADEA"), resourceCulture);
        }

        internal static string Text088()
        {
            return Manager.GetString(am.bu("RQBOAFQASQBUAFkAXwBSAE8AVABBAFQARQBfADIA"), resourceCulture);
        }

        internal static string Text089()
        {
            return Manager.GetString(am.bu("RQBOAFQASQBUAFkAXwBSAE8AVABBAFQARQBfADMA"), resourceCulture);
        }

        internal static string Text090()
        {
            return Manager.GetString(am.bu("RQBOAFQASQBUAFkAXwBTAEUATABFAEMAVAA="), resourceCulture);
        }

        internal static string Text091()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBDAEEATgBUAF8AQwBPAE4AVgBFAFIAVABfAFQATwBfAFIARQBHAEkATwBOAF8AUABPAEwAWQA="), resourceCulture);
        }

        internal static string Text092()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBDAEEATgBUAF8ARQBYAFAATABPAEQARQA="), resourceCulture);
        }

        internal static string Text093()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBDAEEATgBUAF8AUwBMAEkAQwBFAA=="), resourceCulture);
        }

        internal static string Text094()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBEAEUARwBFAE4ARQBSAEEAVABFAF8AUgBBAFkAVABFAFMAVAA="), resourceCulture);
        }

        internal static string Text095()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBEAEUAUABFAE4ARABFAE4AQwBZAF8ATABPAE8AUAA="), resourceCulture);
        }

        internal static string Text096()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBEAFUAUABMAEkAQwBBAFQARQBfAEkATgBEAEUAWABfAEkATgBfAFQAUgBFAEUA"), resourceCulture);
        }

        internal static string Text097()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBFAFIAUgBPAFIAXwBIAEEATgBEAEwASQBOAEcAXwBFAFgAQwBFAFAAVABJAE8ATgA="), resourceCulture);
        }

        internal static string Text098()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBFAFgARQBDAFUAVABJAE4ARwBfAFMAQwBSAEkAUABUAA=="), resourceCulture);
        }

        internal static string Text099()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBGAEkATABFAF8AVABPAE8AXwBCAEkARwA="), resourceCulture);
        }

        internal static string Text100()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBHAEUATgBFAFIAQQBUAEUAXwBHAEMATwBEAEUAXwBGAEkAUgBTAFQA"), resourceCulture);
        }

        internal static string Text101()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBJAE4AUwBVAEYARgBJAEMASQBFAE4AVABfAFAATwBJAE4AVABTAA=="), resourceCulture);
        }

        internal static string Text102()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBJAE4AVgBBAEwASQBEAF8AQQBSAEMA"), resourceCulture);
        }

        internal static string Text103()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBJAE4AVgBBAEwASQBEAF8ATwBQAEEAQwBJAFQAWQA="), resourceCulture);
        }

        internal static string Text104()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBJAE4AVgBBAEwASQBEAF8AUABPAEkATgBUAF8ATABJAFMAVAA="), resourceCulture);
        }

        internal static string Text105()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBJAE4AVgBBAEwASQBEAF8AUwBUAEEAUgBUAF8AUABPAEkATgBUAA=="), resourceCulture);
        }

        internal static string Text106()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBKAE8ASQBOAF8AQwBMAE8AUwBFAEQAXwBQAE8ATABZAA=="), resourceCulture);
        }

        internal static string Text107()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBMAEkAQgBfAFAAQQBUAEgAXwBOAE8AVABfAEYATwBVAE4ARAA="), resourceCulture);
        }

        internal static string Text108()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBMAE8AQQBEAEkATgBHAF8AUABMAFUARwBJAE4A"), resourceCulture);
        }

        internal static string Text109()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBNAEUAQQBTAFUAUgBFAF8ASQBOAFMAVQBGAEYASQBDAEkARQBOAFQAXwBQAE8ASQBOAFQAUwA="), resourceCulture);
        }

        internal static string Text110()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAEUAUwBUAEUARABfAFgATQBMAF8ATgBPAFQAXwBTAFUAUABQAE8AUgBUAEUARAA="), resourceCulture);
        }

        internal static string Text111()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBEAFIASQBMAEwAXwBQAE8ASQBOAFQAUwA="), resourceCulture);
        }

        internal static string Text112()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBEAFUAUABFAF8AUABPAEkATgBUAFMA"), resourceCulture);
        }

        internal static string Text113()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBNAE8AUABfAE8AQgBKAEUAQwBUAFMA"), resourceCulture);
        }

        internal static string Text114()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBPAEIASgBFAEMAVABTAA=="), resourceCulture);
        }

        internal static string Text115()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBQAE8ATABZAFMA"), resourceCulture);
        }

        internal static string Text116()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBQAE8ATABZAFMAXwBUAE8AXwBKAE8ASQBOAA=="), resourceCulture);
        }

        internal static string Text117()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBTAFUAQgBUAFIAQQBDAFQASQBOAEcAXwBPAEIASgBFAEMAVABTAA=="), resourceCulture);
        }

        internal static string Text118()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBTAFUAUgBGAEEAQwBFAFMAXwBGAE8AUgBfADMARAA="), resourceCulture);
        }

        internal static string Text119()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AXwBUAFIASQBNAE0ASQBOAEcAXwBPAEIASgBFAEMAVABTAA=="), resourceCulture);
        }

        internal static string Text120()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text121()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBOAE8AVABfAEYATwBVAE4ARAA="), resourceCulture);
        }

        internal static string Text122()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBPAEIASgBFAEMAVABfAE4ATwBUAF8ARgBPAFUATgBEAA=="), resourceCulture);
        }

        internal static string Text123()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBPAEIASgBFAEMAVABfAE4ATwBUAF8ARgBPAFUATgBEAF8ASQBOAA=="), resourceCulture);
        }

        internal static string Text124()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBPAE4ARQBfAEYASQBMAEUAXwBPAE4ATABZAA=="), resourceCulture);
        }

        internal static string Text125()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBQAEEAUgBTAEkATgBHAF8ASQBOAFQAXwBMAEkAUwBUAA=="), resourceCulture);
        }

        internal static string Text126()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBQAFIASQBNAF8ASQBOAF8ASQBOAEQARQBYAA=="), resourceCulture);
        }

        internal static string Text127()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBSAEUAQQBEAEkATgBHAF8AUABSAE8ATQBQAFQAUwA="), resourceCulture);
        }

        internal static string Text128()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBSAEUAQQBEAEkATgBHAF8AVABSAEEATgBTAEwAQQBUAEkATwBOAFMA"), resourceCulture);
        }

        internal static string Text129()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBSAEUAVgBFAFIAUwBFAF8AUABPAEwAWQBfAEkATgBfAEoATwBJAE4A"), resourceCulture);
        }

        internal static string Text130()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEMAUgBJAFAAVABfAEwASQBOAEUA"), resourceCulture);
        }

        internal static string Text131()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEMAUgBJAFAAVABfAFUATgBLAE4ATwBXAE4AXwBPAEIASgBFAEMAVAA="), resourceCulture);
        }

        internal static string Text132()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEUATABFAEMAVABfAFAATwBMAFkAUwBfAFQATwBfAFMAUABMAEkAVAA="), resourceCulture);
        }

        internal static string Text133()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEUATABFAEMAVABfAFMAUABMAEkAVABfAFAATwBJAE4AVABTAA=="), resourceCulture);
        }

        internal static string Text134()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEUAVABUAEkATgBHAF8AUABPAEkATgBUAF8AVgBBAEwAVQBFAA=="), resourceCulture);
        }

        internal static string Text135()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEUAVABUAEkATgBHAF8AUABPAEwAWQBfAFMAVABBAFIAVAA="), resourceCulture);
        }

        internal static string Text136()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAEUAVABUAEkATgBHAF8AVgBBAEwAVQBFAA=="), resourceCulture);
        }

        internal static string Text137()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAFAASQBSAEEATABfAEgATwBMAEUAXwBUAE8ATwBfAFMATQBBAEwATAA="), resourceCulture);
        }

        internal static string Text138()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAFQARQBQAE8AVgBFAFIA"), resourceCulture);
        }

        internal static string Text139()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBTAFQAWQBMAEUAXwBSAEUAQwBVAFIAUwBJAE8ATgA="), resourceCulture);
        }

        internal static string Text140()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBUAEEAUgBHAEUAVABfAEQARQBQAFQASABfAEEAQgBPAFYARQBfAFMAVABPAEMASwBTAFUAUgBGAEEAQwBFAA=="), resourceCulture);
        }

        internal static string Text141()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBUAE8AXwBQAE8ATABZAF8ATgBPAFQAXwBTAFUAUABQAE8AUgBUAEUARAA="), resourceCulture);
        }

        internal static string Text142()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBUAE8ATwBMAF8ATABJAEIAXwBEAFUAUABMAEkAQwBBAFQARQBfAEkATgBEAEUAWAA="), resourceCulture);
        }

        internal static string Text143()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBUAE8ATwBMAFAAQQBUAEgAXwBHAEUATgBfAEkATgBfAFAAUgBPAEcAUgBFAFMAUwA="), resourceCulture);
        }

        internal static string Text144()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBVAE4ASwBOAE8AVwBOAF8ARgBJAEwATAA="), resourceCulture);
        }

        internal static string Text145()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBVAE4ASwBOAE8AVwBOAF8ATQBBAEMAUgBPAA=="), resourceCulture);
        }

        internal static string Text146()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBVAE4ASwBOAE8AVwBOAF8ATgBPAEQARQBfAFQAWQBQAEUA"), resourceCulture);
        }

        internal static string Text147()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBVAE4ASwBOAE8AVwBOAF8AUABSAE8AUABFAFIAVABZAA=="), resourceCulture);
        }

        internal static string Text148()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBVAE4AUgBFAEMATwBHAE4ASQBaAEUARABfAFgATQBMAF8ARQBMAEUATQA="), resourceCulture);
        }

        internal static string Text149()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBXAFIASQBUAEkATgBHAF8AUABSAE8ATQBQAFQAUwA="), resourceCulture);
        }

        internal static string Text150()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBaAEUAUgBPAF8AQwBVAFQAVABFAFIAXwBEAEkAQQBNAEUAVABFAFIA"), resourceCulture);
        }

        internal static string Text151()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBaAEUAUgBPAF8ARgBMAFUAVABFAFMA"), resourceCulture);
        }

        internal static string Text152()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBaAEUAUgBPAF8AUgBQAE0A"), resourceCulture);
        }

        internal static string Text153()
        {
            return Manager.GetString(am.bu("RQBSAFIAXwBaAEUAUgBPAF8AVABPAE8AVABIAF8ATABPAEEARAA="), resourceCulture);
        }

        internal static string Text154()
        {
            return Manager.GetString(am.bu("RQBWAEEATABVAEEAVABJAE8ATgBfAEMATwBVAE4AVAA="), resourceCulture);
        }

        internal static string Text155()
        {
            return Manager.GetString(am.bu("RQBWAEEATABVAEEAVABJAE8ATgBfAEUAWABQAEkAUgBFAEQA"), resourceCulture);
        }

        internal static string Text156()
        {
            return Manager.GetString(am.bu("RQBWAEEATABVAEEAVABJAE8ATgBfAEUAWABQAEkAUgBFAEQAMgA="), resourceCulture);
        }

        internal static string Text157()
        {
            return Manager.GetString(am.bu("RQB4AHAAbABvAGQAZQA="), resourceCulture);
        }

        internal static string Text158()
        {
            return Manager.GetString(am.bu("RQBYAFQARQBSAE4AQQBMAF8AQwBPAE0ATQBBAE4ARAA="), resourceCulture);
        }

        internal static string Text159()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text160()
        {
            return Manager.GetString(am.bu("RgBJAEwARQBfAEQARQBMAEUAVABFAF8AQwBPAE4ARgBJAFIATQA="), resourceCulture);
        }

        internal static string Text161()
        {
            return Manager.GetString(am.bu("RgBpAG4AZAA="), resourceCulture);
        }

        internal static string Text162()
        {
            return Manager.GetString(am.bu("RgBpAG4AZABfAE4AZQB4AHQA"), resourceCulture);
        }

        internal static string Text163()
        {
            return Manager.GetString(am.bu("RgBJAE4ARABfAFIARQBBAEMASABFAEQAXwBFAE4ARAA="), resourceCulture);
        }

        internal static string Text164()
        {
            return Manager.GetString(am.bu("RgBJAFQAXwBDAFUAUgBWAEUAXwBSAEUAUwBVAEwAVAA="), resourceCulture);
        }

        internal static string Text165()
        {
            return Manager.GetString(am.bu("RgBJAFQAXwBDAFUAUgBWAEUAXwBTAFQAQQBSAFQA"), resourceCulture);
        }

        internal static string Text166()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text167()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBBAFAARQBSAFQAVQBSAEUAXwBEAEUARgBJAE4ARQBEAA=="), resourceCulture);
        }

        internal static string Text168()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBBAFAARQBSAFQAVQBSAEUAXwBOAE8AVABfAEQARQBGAEkATgBFAEQA"), resourceCulture);
        }

        internal static string Text169()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBNAE8AVgBFAFAATwBJAE4AVABfAE4ATwBUAF8ARABFAEYASQBOAEUARAA="), resourceCulture);
        }

        internal static string Text170()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBQAEEAUgBBAE0ARQBUAEUAUgBfAFQATwBPAF8AQgBJAEcA"), resourceCulture);
        }

        internal static string Text171()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ARQBYAFAARQBDAFQARQBEAF8ATQBPAFYARQA="), resourceCulture);
        }

        internal static string Text172()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ASABBAE4ARABMAEUARABfAEEAUABFAFIAVABVAFIARQA="), resourceCulture);
        }

        internal static string Text173()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ASABBAE4ARABMAEUARABfAEEAUABFAFIAVABVAFIARQBfAE0AQQBDAFIATwBfAFQAWQBQAEUA"), resourceCulture);
        }

        internal static string Text174()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ASABBAE4ARABMAEUARABfAEMATwBNAE0AQQBOAEQA"), resourceCulture);
        }

        internal static string Text175()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ASABBAE4ARABMAEUARABfAEQASQBSAEUAQwBUAEkAVgBFAA=="), resourceCulture);
        }

        internal static string Text176()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ASABBAE4ARABMAEUARABfAEcAQwBPAEQARQA="), resourceCulture);
        }

        internal static string Text177()
        {
            return Manager.GetString(am.bu("RwBFAFIAQgBFAFIAXwBVAE4ASABBAE4ARABMAEUARABfAEwAQQBZAEUAUgBfAFAAQQBSAEEATQBFAFQARQBSAA=="), resourceCulture);
        }

        internal static string Text178()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text179()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text180()
        {
            return Manager.GetString(am.bu("SABpAGQAZQBfAEwAYQB5AGUAcgA="), resourceCulture);
        }

        internal static string Text181()
        {
            return Manager.GetString(am.bu("SABPAEwARABJAE4ARwBfAFQAQQBCAF8ARABSAEEARwA="), resourceCulture);
        }

        internal static string Text182()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text183()
        {
            return Manager.GetString(am.bu("SQBnAG4AbwByAGUA"), resourceCulture);
        }

        internal static string Text184()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text185()
        {
            return Manager.GetString(am.bu("SQBtAHAAbwByAHQAXwBnAGMAbwBkAGUA"), resourceCulture);
        }

        internal static string Text186()
        {
            return Manager.GetString(am.bu("SQBtAHAAbwByAHQAXwBTAHUAcgBmAGEAYwBlAF8ATQBlAHMAaAA="), resourceCulture);
        }

        internal static string Text187()
        {
            return Manager.GetString(am.bu("SQBOAEMAUgBFAE0ARQBOAFQAQQBMAF8ARABJAFMAVABBAE4AQwBFAE0ATwBEAEUA"), resourceCulture);
        }

        internal static string Text188()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text189()
        {
            return Manager.GetString(am.bu("SQBuAHMAZQByAHQAXwBhAG4AXwBhAHIAYwA="), resourceCulture);
        }

        internal static string Text190()
        {
            return Manager.GetString(am.bu("SQBuAHMAZQByAHQAXwBFAG4AdABpAHQAeQA="), resourceCulture);
        }

        internal static string Text191()
        {
            return Manager.GetString(am.bu("SQBuAHMAZQByAHQAXwBNAE8AUAA="), resourceCulture);
        }

        internal static string Text192()
        {
            return Manager.GetString(am.bu("SQBuAHQAZQByAHMAZQBjAHQAaQBvAG4A"), resourceCulture);
        }

        internal static string Text193()
        {
            return Manager.GetString(am.bu("SQBuAHQAZQByAHMAZQBjAHQAaQBvAG4AXwBQAG8AaQBuAHQAcwA="), resourceCulture);
        }

        internal static string Text194()
        {
            return Manager.GetString(am.bu("SQBuAHYAZQByAHQAXwBGAGEAYwBlAHMA"), resourceCulture);
        }

        internal static string Text195()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text196()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text197()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text198()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text199()
        {
            return Manager.GetString(am.bu("TABFAFYARQBMAF8ARABVAFIAQQBUAEkATwBOAA=="), resourceCulture);
        }

        internal static string Text200()
        {
            return Manager.GetString(am.bu("TABJAEIAXwBBAEMAVABJAFYARQBfAEkAVABFAE0AXwBOAE8AVABfAEYATwBVAE4ARAA="), resourceCulture);
        }

        internal static string Text201()
        {
            return Manager.GetString(am.bu("TABJAEIAXwBEAEUATABFAFQARQBfAEMATwBOAEYASQBSAE0A"), resourceCulture);
        }

        internal static string Text202()
        {
            return Manager.GetString(am.bu("TABpAGIAcgBhAHIAeQBGAGkAbABlAHMA"), resourceCulture);
        }

        internal static string Text203()
        {
            return Manager.GetString(am.bu("TABJAEIAUwBfAFMAQQBWAEUAXwBDAE8ATgBGAEkAUgBNAA=="), resourceCulture);
        }

        internal static string Text204()
        {
            return Manager.GetString(am.bu("TABJAEIAUwBfAFUATgBTAEEAVgBFAEQA"), resourceCulture);
        }

        internal static string Text205()
        {
            return Manager.GetString(am.bu("TABJAE4ARQBfAEUARABJAFQAXwAxAA=="), resourceCulture);
        }

        internal static string Text206()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text207()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text208()
        {
            return Manager.GetString(am.bu("TQBBAFQAQwBIAEUAUwBfAFIARQBQAEwAQQBDAEUARAA="), resourceCulture);
        }

        internal static string Text209()
        {
            return Manager.GetString(am.bu("TQBhAHQAZQByAGkAYQBsAHMA"), resourceCulture);
        }

        internal static string Text210()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text211()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text212()
        {
            return Manager.GetString(am.bu("TQBFAEEAUwBVAFIARQBfADEA"), resourceCulture);
        }

        internal static string Text213()
        {
            return Manager.GetString(am.bu("TQBFAEEAUwBVAFIARQBfADIA"), resourceCulture);
        }

        internal static string Text214()
        {
            return Manager.GetString(am.bu("TQBpAG4A"), resourceCulture);
        }

        internal static string Text215()
        {
            return Manager.GetString(am.bu("TQBPAEQASQBGAEkARQBEAF8AQgBZAF8AQQBOAE8AVABIAEUAUgBfAFMATwBVAFIAQwBFAA=="), resourceCulture);
        }

        internal static string Text216()
        {
            return Manager.GetString(am.bu("TQBPAFAAXwBSAGUAbwByAGQAZQByAA=="), resourceCulture);
        }

        internal static string Text217()
        {
            return Manager.GetString(am.bu("TQBTAEcAXwBBAEIATwBSAFQARQBEAA=="), resourceCulture);
        }

        internal static string Text218()
        {
            return Manager.GetString(am.bu("TQBTAEcAXwBBAEIATwBSAFQASQBOAEcA"), resourceCulture);
        }

        internal static string Text219()
        {
            return Manager.GetString(am.bu("TQBTAEcAXwBBAEIATwBSAFQASQBOAEcAXwBFAFgAQwBFAEUARABfADUAUwA="), resourceCulture);
        }

        internal static string Text220()
        {
            return Manager.GetString(am.bu("TQBTAEcAXwBFAFYAQQBMAFUAQQBUAEkATwBOAF8AQwBPAFUATgBUAA=="), resourceCulture);
        }

        internal static string Text221()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text222()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text223()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text224()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text225()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text226()
        {
            return Manager.GetString(am.bu("TwBCAEoARQBDAFQAXwBFAFgAVABSAEUATQBBAFMA"), resourceCulture);
        }

        internal static string Text227()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text228()
        {
            return Manager.GetString(am.bu("TwBLAA=="), resourceCulture);
        }

        internal static string Text229()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text230()
        {
            return Manager.GetString(am.bu("TwBWAEUAUgBXAFIASQBUAEUAXwBGAEkATABFAA=="), resourceCulture);
        }

        internal static string Text231()
        {
            return Manager.GetString(am.bu("TwBWAEUAUgBXAFIASQBUAEUAXwBGAEkATABFAF8AMgA="), resourceCulture);
        }

        internal static string Text232()
        {
            return Manager.GetString(am.bu("UABhAHIAdAA="), resourceCulture);
        }

        internal static string Text233()
        {
            return Manager.GetString(am.bu("UABhAHIAdABfAFIAZQBvAHIAZABlAHIA"), resourceCulture);
        }

        internal static string Text234()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text235()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text236()
        {
            return Manager.GetString(am.bu("UABBAFMAVABFAF8ARgBPAFIATQBBAFQAXwBTAEUATABFAEMAVABfAE0ATwBQAA=="), resourceCulture);
        }

        internal static string Text237()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text238()
        {
            return Manager.GetString(am.bu("UABMAFUARwBJAE4AUwBfAEQASQBTAEEAQgBMAEUARAA="), resourceCulture);
        }

        internal static string Text239()
        {
            return Manager.GetString(am.bu("UABvAGMAawBlAHQA"), resourceCulture);
        }

        internal static string Text240()
        {
            return Manager.GetString(am.bu("UABPAEMASwBFAFQAXwBVAE4AQwBMAE8AUwBFAEQAXwBTAEgAQQBQAEUAUwBfAEkARwBOAE8AUgBFAEQA"), resourceCulture);
        }

        internal static string Text241()
        {
            return Manager.GetString(am.bu("UABPAEkATgBUAF8ARABSAEEAVwAxAA=="), resourceCulture);
        }

        internal static string Text242()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text243()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text244()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text245()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text246()
        {
            return Manager.GetString(am.bu("UABPAEkATgBUAEwASQBTAFQAXwBGAEkATABMAF8ATgBPAFQAXwBTAFUAUABQAE8AUgBUAEUARAA="), resourceCulture);
        }

        internal static string Text247()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text248()
        {
            return Manager.GetString(am.bu("UABPAEkATgBUAEwASQBTAFQAXwBUAE8ATwBfAEYARQBXAF8ATgBVAE0AQgBFAFIAUwA="), resourceCulture);
        }

        internal static string Text249()
        {
            return Manager.GetString(am.bu("UABPAEwAQQBSAF8AQQBSAFIAQQBZAF8AMQA="), resourceCulture);
        }

        internal static string Text250()
        {
            return Manager.GetString(am.bu("UABvAGwAYQByAF8AQQByAHIAYQB5AF8AQwBvAHAAeQA="), resourceCulture);
        }

        internal static string Text251()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAEQAUgBBAFcAMQA="), resourceCulture);
        }

        internal static string Text252()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAFMAVQBCAFQAUgBBAEMAVAAxAA=="), resourceCulture);
        }

        internal static string Text253()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAFMAVQBCAFQAUgBBAEMAVAAyAA=="), resourceCulture);
        }

        internal static string Text254()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAFQAUgBJAE0AMQA="), resourceCulture);
        }

        internal static string Text255()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAFQAUgBJAE0AMgA="), resourceCulture);
        }

        internal static string Text256()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAFQAUgBJAE0AMwA="), resourceCulture);
        }

        internal static string Text257()
        {
            return Manager.GetString(am.bu("UABPAEwAWQBfAFQAUgBJAE0AMwBfAEMASABBAFIAUwA="), resourceCulture);
        }

        internal static string Text258()
        {
            return Manager.GetString(am.bu("UABvAHMAdABfAFAAcgBvAGMAZQBzAHMAbwByAHMA"), resourceCulture);
        }

        internal static string Text259()
        {
            return Manager.GetString(am.bu("UABPAFMAVABQAFIATwBDAF8ARQBSAFIATwBSAF8ATABPAEEARABJAE4ARwBfAFAAUAA="), resourceCulture);
        }

        internal static string Text260()
        {
            return Manager.GetString(am.bu("UABPAFMAVABQAFIATwBDAF8ARQBSAFIATwBSAF8AUABBAFIAUwBJAE4ARwBfAE0AQQBDAFIATwA="), resourceCulture);
        }

        internal static string Text261()
        {
            return Manager.GetString(am.bu("UABPAFMAVABQAFIATwBDAF8ATgBPAFQAXwBGAE8AVQBOAEQA"), resourceCulture);
        }

        internal static string Text262()
        {
            return Manager.GetString(am.bu("UABPAFMAVABQAFIATwBDAF8AUABQAF8AQQBMAFIARQBBAEQAWQBfAEwATwBBAEQARQBEAA=="), resourceCulture);
        }

        internal static string Text263()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text264()
        {
            return Manager.GetString(am.bu("UAByAG8AcABlAHIAdAB5AF8AQwBoAGEAbgBnAGUAZAA="), resourceCulture);
        }

        internal static string Text265()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text266()
        {
            return Manager.GetString(am.bu("UgBFAEIAVQBJAEwARABfAFQATwBPAEwAUABBAFQASABTAF8AQgBFAEYATwBSAEUAXwBQAE8AUwBUAA=="), resourceCulture);
        }

        internal static string Text267()
        {
            return Manager.GetString(am.bu("UgBlAGQAbwA="), resourceCulture);
        }

        internal static string Text268()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text269()
        {
            return Manager.GetString(am.bu("UgBFAEcASQBPAE4AXwBGAEkATABMAF8ARABVAFIAQQBUAEkATwBOAA=="), resourceCulture);
        }

        internal static string Text270()
        {
            return Manager.GetString(am.bu("UgBlAG0AbwB2AGUAXwBEAHUAcABlAHMA"), resourceCulture);
        }

        internal static string Text271()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text272()
        {
            return Manager.GetString(am.bu("UgBlAG0AbwB2AGUAXwBPAHYAZQByAGwAYQBwAHMA"), resourceCulture);
        }

        internal static string Text273()
        {
            return Manager.GetString(am.bu("UgBFAE0ATwBWAEUAXwBQAFIASQBNAFMAXwBJAE4AXwBMAEEAWQBFAFIA"), resourceCulture);
        }

        internal static string Text274()
        {
            return Manager.GetString(am.bu("UgBFAE4AQQBNAEUAXwBGAEkATABFAA=="), resourceCulture);
        }

        internal static string Text275()
        {
            return Manager.GetString(am.bu("UgBlAG4AYQBtAGUAXwBMAGEAeQBlAHIA"), resourceCulture);
        }

        internal static string Text276()
        {
            return Manager.GetString(am.bu("UgBFAE4AQQBNAEUAXwBMAEkAQgA="), resourceCulture);
        }

        internal static string Text277()
        {
            return Manager.GetString(am.bu("UgBlAG4AYQBtAGUAXwBNAE8AUAA="), resourceCulture);
        }

        internal static string Text278()
        {
            return Manager.GetString(am.bu("UgBlAG4AYQBtAGUAXwBQAGEAcgB0AA=="), resourceCulture);
        }

        internal static string Text279()
        {
            return Manager.GetString(am.bu("UgBFAFAATABBAEMARQBfAE0ATwBQAF8AUwBPAFUAUgBDAEUAUwA="), resourceCulture);
        }

        internal static string Text280()
        {
            return Manager.GetString(am.bu("UgBlAHMAZQB0AF8AVABvAF8ARABlAGYAYQB1AGwAdABzAA=="), resourceCulture);
        }

        internal static string Text281()
        {
            return Manager.GetString(am.bu("UgBlAHMAaQB6AGUA"), resourceCulture);
        }

        internal static string Text282()
        {
            return Manager.GetString(am.bu("UgBlAHQAcgB5AA=="), resourceCulture);
        }

        internal static string Text283()
        {
            return Manager.GetString(am.bu("UgBlAHYAZQByAHMAZQA="), resourceCulture);
        }

        internal static string Text284()
        {
            return Manager.GetString(am.bu("UgBvAHQAYQB0AGUA"), resourceCulture);
        }

        internal static string Text285()
        {
            return Manager.GetString(am.bu("UgBPAFQAQQBUAEUAXwBNAE8ARABFAA=="), resourceCulture);
        }

        internal static string Text286()
        {
            return Manager.GetString(am.bu("UwBBAFYARQBfAEMASABBAE4ARwBFAFMAXwBUAE8A"), resourceCulture);
        }

        internal static string Text287()
        {
            return Manager.GetString(am.bu("UwBhAHYAZQBfAEMAdQByAHIAZQBuAHQAXwBGAGkAbABlAA=="), resourceCulture);
        }

        internal static string Text288()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text289()
        {
            return Manager.GetString(am.bu("UwBlAGwAZQBjAHQAXwBDAHUAcgByAGUAbgB0AF8AVQBuAGkAdABzAA=="), resourceCulture);
        }

        internal static string Text290()
        {
            return Manager.GetString(am.bu("UwBFAEwARQBDAFQAXwBGAEkATABFAE4AQQBNAEUA"), resourceCulture);
        }

        internal static string Text291()
        {
            return Manager.GetString(am.bu("UwBFAEwARQBDAFQAXwBNAEEAQwBIAEkATgBJAE4ARwBfAE8AUgBJAEcASQBOAA=="), resourceCulture);
        }

        internal static string Text292()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text293()
        {
            return Manager.GetString(am.bu("UwBFAEwARQBDAFQAXwBQAE8ASQBOAFQA"), resourceCulture);
        }

        internal static string Text294()
        {
            return Manager.GetString(am.bu("UwBFAEwARQBDAFQAXwBQAE8ASQBOAFQAXwBMAEkAUwBUAA=="), resourceCulture);
        }

        internal static string Text295()
        {
            return Manager.GetString(am.bu("UwBFAEwARQBDAFQAXwBQAE8ATABZAF8AUAAxAA=="), resourceCulture);
        }

        internal static string Text296()
        {
            return Manager.GetString(am.bu("UwBFAEwARQBDAFQAXwBTAFQAQQBSAFQAXwBQAE8ASQBOAFQA"), resourceCulture);
        }

        internal static string Text297()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text298()
        {
            return Manager.GetString(am.bu("UwBlAHQAXwBBAGMAdABpAHYAZQBfAEwAYQB5AGUAcgA="), resourceCulture);
        }

        internal static string Text299()
        {
            return Manager.GetString(am.bu("UwBlAHQAXwBBAGMAdABpAHYAZQBfAFAAYQByAHQA"), resourceCulture);
        }

        internal static string Text300()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text301()
        {
            return Manager.GetString(am.bu("UwBlAHQAXwBwAG8AbAB5AGwAaQBuAGUAXwBzAHQAYQByAHQA"), resourceCulture);
        }

        internal static string Text302()
        {
            return Manager.GetString(am.bu("UwBlAHQAXwBzAHQAYQByAHQAXwBwAG8AaQBuAHQA"), resourceCulture);
        }

        internal static string Text303()
        {
            return Manager.GetString(am.bu("UwBoAG8AdwBfAEEAbABsAF8ATABhAHkAZQByAHMA"), resourceCulture);
        }

        internal static string Text304()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text305()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text306()
        {
            return Manager.GetString(am.bu("UwBoAG8AdwBfAEwAYQB5AGUAcgA="), resourceCulture);
        }

        internal static string Text307()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text308()
        {
            return Manager.GetString(am.bu("UwBQAEUARQBEAFMAXwBBAE4ARABfAEYARQBFAEQAUwA="), resourceCulture);
        }

        internal static string Text309()
        {
            return Manager.GetString(am.bu("UwBUAEEAUgBUAEkATgBHAF8ATABFAFYARQBMAA=="), resourceCulture);
        }

        internal static string Text310()
        {
            return Manager.GetString(am.bu("UwBUAEwAXwBVAE4ASwBOAE8AVwBOAF8AUwBUAEwAXwBUAFkAUABFAA=="), resourceCulture);
        }

        internal static string Text311()
        {
            return Manager.GetString(am.bu("UwBUAFkATABFAF8ATABJAEIAXwBOAE8AVABfAEYATwBVAE4ARAA="), resourceCulture);
        }

        internal static string Text312()
        {
            return Manager.GetString(am.bu("UwBUAFkATABFAF8ATgBPAFQAXwBGAE8AVQBOAEQA"), resourceCulture);
        }

        internal static string Text313()
        {
            return Manager.GetString(am.bu("UwB1AGIAdAByAGEAYwB0AA=="), resourceCulture);
        }

        internal static string Text314()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text315()
        {
            return Manager.GetString(am.bu("VABBAFIARwBFAFQARABFAFAAVABIAF8AQQBCAE8AVgBFAF8AUwBUAE8AQwBLAA=="), resourceCulture);
        }

        internal static string Text316()
        {
            return Manager.GetString(am.bu("VABFAFgAVABfAEkATgBTAEUAUgBUAA=="), resourceCulture);
        }

        internal static string Text317()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text318()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text319()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text320()
        {
            return Manager.GetString(am.bu("VABPAE8ATABfAEQASQBBAE0ARQBUAEUAUgBfAEMATwBOAEYATABJAEMAVAA="), resourceCulture);
        }

        internal static string Text321()
        {
            return Manager.GetString(am.bu("VABPAE8ATABfAEkATgBEAEUAWABfAE4ATwBUAF8ARgBPAFUATgBEAA=="), resourceCulture);
        }

        internal static string Text322()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text323()
        {
            return Manager.GetString(am.bu("VABPAE8ATABfAEwASQBCAFIAQQBSAFkAXwBOAE8AVABfAEYATwBVAE4ARAA="), resourceCulture);
        }

        internal static string Text324()
        {
            return Manager.GetString(am.bu("VABPAE8ATABQAEEAVABIAF8ARABJAFMAVABBAE4AQwBFAA=="), resourceCulture);
        }

        internal static string Text325()
        {
            return Manager.GetString(am.bu("VABPAE8ATABQAEEAVABIAF8ARABVAFIAQQBUAEkATwBOAA=="), resourceCulture);
        }

        internal static string Text326()
        {
            return Manager.GetString(am.bu("VABPAE8ATABQAEEAVABIAF8ARwBFAE4ARQBSAEEAVABJAE8ATgA="), resourceCulture);
        }

        internal static string Text327()
        {
            return Manager.GetString(am.bu("VABPAE8ATABQAEEAVABIAF8ARwBFAE4ARQBSAEEAVABJAE8ATgAyAA=="), resourceCulture);
        }

        internal static string Text328()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text329()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text330()
        {
            return Manager.GetString(am.bu("VAByAGkAbQA="), resourceCulture);
        }

        internal static string Text331()
        {
            return Manager.GetString(am.bu("VAByAHUAZQA="), resourceCulture);
        }

        internal static string Text332()
        {
            return Manager.GetString(am.bu("VQBuAGQAZQBmAGkAbgBlAGQA"), resourceCulture);
        }

        internal static string Text333()
        {
            return Manager.GetString(am.bu("VQBuAGQAbwA="), resourceCulture);
        }

        internal static string Text334()
        {
            return Manager.GetString(am.bu("VQBuAGkAbwBuAA=="), resourceCulture);
        }

        internal static string Text335()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text336()
        {
            return Manager.GetString(am.bu("VQBOAEkAVABTAF8AQwBIAEEATgBHAEUARAA="), resourceCulture);
        }

        internal static string Text337()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text338()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text339()
        {
            return Manager.GetString(am.bu("VQBOAFMAQQBWAEUARABfAEMASABBAE4ARwBFAFMAXwBDAE8ATgBGAEkAUgBNAA=="), resourceCulture);
        }

        internal static string Text340()
        {
            return Manager.GetString(am.bu("VQBuAHQAaQB0AGwAZQBkAA=="), resourceCulture);
        }

        internal static string Text341()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text342()
        {
            return Manager.GetString(am.bu("VgBFAFIAUwBJAE8ATgBfAEMASABFAEMASwBfAEUAUgBSAE8AUgA="), resourceCulture);
        }

        internal static string Text343()
        {
            return Manager.GetString(am.bu("VgBFAFIAUwBJAE8ATgBfAFUAUABfAFQATwBfAEQAQQBUAEUA"), resourceCulture);
        }

        internal static string Text344()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfADMARABfAFUAUwBFAF8ATABFAFYARQBMAEYASQBSAFMAVAA="), resourceCulture);
        }

        internal static string Text345()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEEAUABQAEwAWQBfAFQAUgBBAE4AUwBGAE8AUgBNAEEAVABJAE8ATgBTAA=="), resourceCulture);
        }

        internal static string Text346()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEIATABBAE4ASwBfAFMAVABZAEwARQBfAFIARQBNAE8AVgBFAA=="), resourceCulture);
        }

        internal static string Text347()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEIATwBVAE4ARABBAFIAWQBfAEMATwBMAEwASQBTAEkATwBOAA=="), resourceCulture);
        }

        internal static string Text348()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEMASABBAE4ARwBJAE4ARwBfAEQAUgBJAEwATABfAEQARQBQAFQASAA="), resourceCulture);
        }

        internal static string Text349()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEMASABBAE4ARwBJAE4ARwBfAFcATwBSAEsAUABMAEEATgBFAF8AVABPAF8AWABZAA=="), resourceCulture);
        }

        internal static string Text350()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEQARQBQAFQASABfAFIARQBMAEEAVABJAFYARQBfAFQATwA="), resourceCulture);
        }

        internal static string Text351()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEQAUgBJAEwATABfAEkATgBWAEEATABJAEQAXwBEAEUAUABUAEgASQBOAEMAUgBFAE0ARQBOAFQA"), resourceCulture);
        }

        internal static string Text352()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEQAUgBJAEwATABfAFQATwBPAEwAXwBUAE8ATwBfAEwAQQBSAEcARQA="), resourceCulture);
        }

        internal static string Text353()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEQAVQBQAEwASQBDAEEAVABFAF8AUABSAEkATQBJAFQASQBWAEUAXwBJAEQA"), resourceCulture);
        }

        internal static string Text354()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEcAQwBPAEQARQBfAE8AUgBJAEcASQBOAA=="), resourceCulture);
        }

        internal static string Text355()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAEkATgBDAFIARQBNAEUATgBUAEEATABfAE4ATwBUAF8AUwBVAFAAUABPAFIAVABFAEQA"), resourceCulture);
        }

        internal static string Text356()
        {
            return Manager.GetString(am.bu("VwBBAFIATgBfAE0AVQBMAFQASQBQAEwARQBfAEcAQwBPAEQARQBfAE8AUgBJAEcASQBOAE8ARgBGAFMARQBUAFMA"), resourceCulture);
        }

        internal static string Text357()
        {
            return Manager.GetString(am.bu("VwBBAFQARQBSAEwASQBOAEUAXwBEAFUAUgBBAFQASQBPAE4A"), resourceCulture);
        }

        internal static string Text358()
        {
            return Manager.GetString(am.bu("VwBBAFQARQBSAEwASQBOAEUAXwBNAFUAUwBUAF8AUwBQAEUAQwBJAEYAWQBfAEQARQBQAFQASABJAE4AQwBSAEUATQBFAE4AVAA="), resourceCulture);
        }

        internal static string Text359()
        {
            return Manager.GetString(am.bu("VwBBAFQARQBSAEwASQBOAEUAXwBTAEEARgBFAFQAWQBfAEMASABFAEMASwBfAEYAQQBJAEwA"), resourceCulture);
        }

        internal static string Text360()
        {
            return Manager.GetString(am.bu(""), resourceCulture);
        }

        internal static string Text361()
        {
            return Manager.GetString(am.bu("WABQAE8ATABZAF8ATwBQAEUATgBfAFAATwBMAFkAXwBEAEUAVABFAEMAVABFAEQA"), resourceCulture);
        }

        internal static string Text362()
        {
            return Manager.GetString(am.bu("WABQAE8ATABZAF8ATwBQAEUATgBfAFAATwBMAFkAXwBTAEsASQBQAFAARQBEAA=="), resourceCulture);
        }

        internal static string Text363()
        {
            return Manager.GetString(am.bu("WABQAE8ATABZAE8ARgBGAFMARQBUAF8ATwBQAEUATgBfAFAATwBMAFkAXwBEAEUAVABFAEMAVABFAEQA"), resourceCulture);
        }

        internal static string Text364()
        {
            return Manager.GetString(am.bu("WABQAE8ATABZAE8ARgBGAFMARQBUAF8ATwBQAEUATgBfAFAATwBMAFkAXwBTAEsASQBQAFAARQBEAA=="), resourceCulture);
        }

        internal static string Text365()
        {
            return Manager.GetString(am.bu("WQBlAHMA"), resourceCulture);
        }
    }
}
