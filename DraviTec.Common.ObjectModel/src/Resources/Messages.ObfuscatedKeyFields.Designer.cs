namespace DraviTec.Common.ObjectModel.Resources {
    public partial class Messages {
        public partial class MessageKeys {
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NKPFLLGAEGPCBJEKLFNPLOKIEKKHOKDKCKLM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LGCDBMPOHJAMKIMDLEJLAKLLMCFDEBHHLIKM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IIIIAOJIACJHOCEIEDEDNADALDGKACLIIIKE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BOOKOMFLKHGFGBLCKENHOBPJMLKFIMAKPKKE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey POGIKMNHNELNFGAONFCEPDFKCCAAKAFDMLDK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ALDOMFFNPGKPMOOCGKADPMKAIIJNGKONECDA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NLLMJLILEPFKJMPMIOBFNAFAPFGMLIBMAHFC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JDGLJPHGAMJOLDHAAOBMJPFKGPCBFHNBOEOK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JPBCKFEGOEDKGADMPPBDBABLCMICEOKFMKAE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IBOMIILBMIINHFLKGJFIACLDJGCHDOCLOOCM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AFJINKLLOAKHCHNCIPJCKIOMHMLLKHIDEBNF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GOEAMMHLJCHDJLCDDFLODGPGDNFLALEEMNBI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PCDOMDCEBLEFOJAAGBCHONDPBGLLBPGDDMLJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DPOEBNFKNLMEKAGLLFAHIDOCJHOPGODGOKEG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IJCFGADFKKGJNIIDAFLOPJLNFOMIFAGCDJBK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NNJCHFIOPNKLDFHMEFHFIGKPCGPNHABOGGFC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FBFEBDOMKGOHHCOJAOEJPEIMJIOKCDFJEKOP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMBNDFJMFOBGDNAJMKIICOMLLIACBHHDBFKH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HLKNPOCOAEDKHFDECDNCEDFFELAIDGBIHDBO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AELJMDEGOJPIONGLJGAGFLKOHKNJDPNHOHJJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HLGILEJOCCDKCCPANIFIDBEMEFNINMBLJEBE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FIHNBODHNOABBJDBKHABJNNHGFOONLAACLFC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NKMBNJIFFGELDFINEMFBGDKIEAAPFNHDDMFL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GPLCIKEGHGFLHGPLCNCIDFLJCOEDHJAGDNFL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LCLNBEAKFLBBPDAONCJPLMFCMGFAPKKGMAJG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HLGAMLJKBDAHCFALOFIFCAKFADDHJAHIAKGO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PICKEGGNDIOAJHGAMFMEMAHMEDLHCJDKGLAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NLOJMDPCFHBJPDEFOGODBCDCPHGBEMMDHOMH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MAOCICAIKNAOHNGMCAGDNGIOBFAFJNKOMDPD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ODEMPPEKFOEJPDHEGNEPFCAOJAFFJEPJCJKB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OCBKGBDDNJNAOELJPNOAOHPMMJJNEPCGGGIC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BKBAKIHHGPPMCGONEDEHMCPDKDMMHBPHPHAC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DOPBNGHHACKKKEDAMCPAMLJNEEDFOJINGILH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CHKPMCFECDCKACKLNGCGHCJBPPEDICKFFODI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MGECFAEFGGHNOKMKDGGOOBFIEDPNMMDJKEAO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NJOACMGOBMPOPBFFAPIEALBLKNDEJOIOAHCE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BIJDJMHIHEFKCHIIMLJKPEJOGHEKNJGAEEIO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PIKPBEMDGKJIENCIBJJAHPBDHAONDMGJFKBC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IKBFECFBGKIGGCBJMGFHJDPAMCLCDBJLGJFI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LMPJGNPKFMIKMECNCMPGFOHGNMGNMHOFIDJC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FPGMILBGOMNGFCNEIFHNDJKFHLMPEICPCKBC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KNNJLAIIJPBNEHBKALLIKKGLOGHGBGIMOHJK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AAGJLJFJDHEGHJDMNKLGEAPLNBMNFPNEGBKG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JOEIHAGJOJILGKANKFLFECNBAMOFDIEHDNFO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NKBJNDKGDMGJNNNOAKCEPCOCBMIIOBCEOAMG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JOPKOOHCHMFJJJLIFHCFFKFGHFFMFHAIKEDK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JMGGKKIGLHKEABAIDLPINPEHGEDMIIIGHNPA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GKLJIFCKKFFJHLMFBGNJKHKEEBHLPNOCDLCB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MINOGDFOMFAFBBAFCNFKOPCDHHPDDGLEPKJM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EOCOEGEDIMMIOMDDLOEENLGJHEOAMMMDNHNM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BBIDGGMOIOANNNKACJPFEEOKHANIOKIEGCAK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CCGCFMFFEHAAPPEECFPHBDGJLBNOMDCENHKJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NKOEGIJMJIADKDGACBIMPANFELLLFPJAOLFC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMOOCLFDCGPOCBCLHBJMEHFEGHPGAPNIFIIL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GPMMGMKHDBKGBOKJLLAPAMDEGMEHIAOCMNKA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KLMAKKKCJBDMKNFABLJEJPICMAMEOADBPPGA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FAIOCCCJPIFNENJKOOPGEBOPHBEOOGNONOAD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HDABFLHEHCJNGNMLHMMEDMCCEFBMANAHINBI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MDOOFKAKHHHGGIBMJMMFONGBKDIDGMJKNCFA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CLILACGFIHCEPOBGFMKFBEMBMJGFNLDPIIFI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BOKNCIHJACMAGDJBMEMEEJMCCFLPMGALCKFD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FPOPBAAKFMAHMADMGHHKGBHACEAGBHDJHFBL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BKGPEIALPNLCMNAOOBFFKLAGDLOLPBJOJHOO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MACEPFFGNFGPCIOAEFKJKJCAGPLFHLFKMOGD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OCOBHAGMCNECHALLFIOEPGOKPNKLAHAOKHJB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FGNJPLGOIMFJBPEJEHOGNLFEEBEDHKDIANFP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ABPHCEOANDOAEBNGCJKLLCJIHDCABMGKIBNG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LJBFGNPMMJFIKCJDJFNMLLBOHPACLEMCJJLE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PFFHPLPAGCNFBEDAKNPAABIBJENLBKAMIEAG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JBCBIFOJGIKIDGMDIAAGMFBOKKFPJLIBKJBN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FHPMNDAAEHOLFGCCCEONJOMDADNNEMNIHFAK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MAPNCCFFKEKAMCBGEEFAEKPOPDFMNGNLMKDD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DJOMOBFLJGOANFGMOFDEBPGDCJEKKJKPAOBF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PJBHDJODJNOMIGHBGHHHKKJFFGEPLMAACAGD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IGACIBACKMPFKIAPLFCNHBEGMMAGHKOMLDGF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JJIAPPPFGIPHINIECDADFDILHIEMDKJODEBA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MMIHKKKHCCJGGJAHDGDPNBHJMAEMJEKDFOPC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PNEBLIIFKKHBKNBPKAKKGFFGAECLKIFEAMOI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MANIJCJPDOHCABGCKJPIFILINMOCAFKKHMMG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JJNBMNBBAKJJHJHOMOCPIAAEGFPHFHPEJNHH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EPMPFNADABFPFOFGFKHNHOCDBENLEPIBDNOJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NAHBICMBNAKOICEKMCMEGAKLJPNLOLCOGGKG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OPHJDDJGOJEALMCCNHHLJKHEPFMDKMOMMACN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NJFILKNMPNBNFBHPDOHDJPFFGDDMJJNCALDD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMBDEECCPEOGAHJLPPBCAPIBOCDHKOMMLJEJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JPCGCLFBKNIIHEFILANDALBINFMBIAKOOHNN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CCAADAIOKHINCLJIBLEPICFBEOBELPBNEDDJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EIENJCOECNAECOFAOIMPCDMDPNKIBJAEJKBM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MDGEACHKBCOKIHHOJDJNCODOFMPHEDANIEKL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NLEDKNDGLFDJJKPMGHCFPADLBKEABENBFGMK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PIOLIMIHLFDBENFHLEJCOMNJIKAMKGIIIJIH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMACGNACBNAOLCGKNFBDPAKIDHKBKOLAKDNN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BCGDPFHCJICFBFGGDDOEJLHAONJBAHCFGMJA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMCMGCKBPNFDNDGOLKPBGECHJBHNBNAAHJLM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMNMBGCNBIPCKAMOFOHEPHHHMFKKGOLCOGDI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GBMJEGFKPJNKOHACCACAJPHOECOPPBDLDLGP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AOAAOHOFDPBAMMKIJKPPACHPGEKBHBLOBEJF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MBKEAPJNPCHGGKACPLFNAOIDCMBCIPOKBMHL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GLOJAFKCFJMALEMBOAIBECGPPOJPCGNIEDDD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PGBLCNLAEPAPDFFEDLDANNPPMDBJNDEJIIDK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NAIJPLNKBJCOEGHGLKMFPGJLIDOKNPHIGGCL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PDBBGPGIPOOAIKCHJIAMJFHEEENPDCFINJEF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HGKMNPACKHMCHAIGGMPHIEHPNFEGBIPBIGAN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MOGCFGBDKMKNHFBMEBMOMJOGAMAJFJBJMPBK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GBEJLLHHHLCGDJGDFCICOCJLJIEAICHCHCCN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NANFFKEGDKKGNPFOLFNFNEDFIOMHFEEEJLNJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MJLCJLMPIOADJBOINPOKFNIDFPCNGPFLBNIG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MACEOBLIGLNHJLAJIHCDAJINKEKEJGACMACG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LDGACKEGHOCJDNPDAEBFDFGEFBOMFHOLDHAN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KOGAEMGPBICFFGONKIIOJACIJDCEMIOCGIEF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GBIDGAICFOBGIEAGMBHLIMAMHAAKDKKCDCBH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CJNFOHDOKOAHCHDNFAFJLFENMJHIGNIEHHPE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OEBNJPOEHIECNDPJNNEFDIKDGFPGCHAHOEJC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NGACOJNDIPMIAPDMMDKLAPMCLONKIJDBOMEK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KBFBNOKHOHFGGCGHEKFAFMBBMFIPJBMOIOJA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AEPFANFJHGNIFCHGNKMLMPBGDJPBOENBMLEO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EDDBHKHDALIOKFEFABFDBMJEKEPPANADNKDG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FNECIGHAFGJGDJAKHLDEPCEDOEPFFAONEPHO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LMPFMOIHIJHENDJOFLLLHKJMMCDFBHFHPEIB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ANGKMEKOAPLEOAILCEDFGNDNJDPGLOEKBIJP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DJEEGIDPJOICDIBIPGAKIJCFJBKEEDPMCBPE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEJNLMMIPBICPPBDDHIEHCPCDEDNOKMNHPJD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OBLMNIHCEJFFLMEFGKNPFDNNICEFPHPDEGPI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FHFHNHOLEDOBCCAFDIGJIIJLIBONHBPAJHJK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JPPCIKGLCAOPFAHJFEJLFEDPOMCMDPCGIHBE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BLICGIKAHLGEMGKKHIHJHBBMCLALDBDOOKHK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EAOBKOILDFOIADMGBPPNPOHKIBCDBOFBPLCD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GBGAHODHFBCICIDEFJCDEOGJCOMHLENPNILJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GOGMPCJOOEJGELAICKKPBPMAEKJPLPJGMMEH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EAEFCEJCHOFFFDPDKLNPKJAKHAJIPDOKJPLF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IPAHEIBCNMOHNMOEBJLBHGNFIGNONDOCILOB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KPHLEJNHKJBMKKOOIKBNOIGHHOPAIHGGLGEL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FLGKLIFFHGHIBBEBKHOAKCAMBGMDDMHPLFDG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KBCKEHLEFPHLPPDPPFBJHADLBNJONJCBDBMC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MPFIDFJEGDFJHOFKEBFDKNFFFBDJENNHFKHD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MOIJCJEAJLKJMNELFJPIPCHCGNALJPCLCLDN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GDLIOANOJOEEDDIEOKMNOEBJBNKLCPLLAKGD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CKBIBPDGHKCDNAACBICEMPEFHNMFNMGKFPFK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JFBIHILIDPCDCPLJKDBIJCPBCGEKHODANHEP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CAKAEBBGOIGELGKLFOPAHEPEHONHIBPDEMON;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BDAFMOANONNHPEKPPDEALCNKINGAOGIGDLCP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PPEPAOIGCIHEOJAIAHIJLNFGONOEODICOEPE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HOBOPNNGFJMFDGJFOICKBOHBPGECCFNDDAFP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PKJBILEJGIKNLPKMGPJFEKAELBBJMAPAGPBH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CICHBEFEMEKFGDLLOCLIJHCMLOGPFEJFBJMG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HPDOAHBHGFLNHEGGGMOKKLKHKIOFJIJJJGGM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ILKGBJAPKGHEDAHFCKIGECBIAEMBDGGOPHEN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IFABLIEFAPOFIGFJIGBHLMDDEMDNCDMFNKGE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MBMHNFHJELCDAKNHFCOCOINPHJJILLNJJEKF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KNNLBBKEGHPHKILIMJCEFKOPEPIEOOCKLAHD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OLOCCMDEKFPJOJIBDFOGOIPIMLFOHLABKNMO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey INHCPHFBMMBGBIONPKCODCEHFIJLFOEODPOO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FGPNMPEKEGCPBHOLDJEGNPPJHEEBIOIIJCMA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PKJDKJFHKCEBAFGDDCDENPGEFBPELDEGABMG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GLPDKJLDAKMKPFJPHNDPIHBLNAJKOHCPFFLP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BBJHGCKALMHNHDJPJOOAHFNKAOHPCGHEPNNP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IDIBCHKIOPFMHFABLBMMKBLGIDDLMOILJBAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HOADFECOFOFAHCEALCKLCOEFDDIFGHHJOIHB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PABCGHAPKPEIMPNBNFLKIHECHCENCKJKAFAL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BDBHNBGLDEACHAPIBIKBFLAFIOOGCKOCKBNP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EFGABDFMKGMALFKGEJMKAKINMINEJIPNKJEI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ECAMIOLKPPLAICKFGCDCEMIBICIGEHLLEIAH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NNIKPINLIDAMPAIHNHCJOBNCGKHFKMNJFBAN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DAENBNNACKLNMPLNGEFDILLBAMCKJGJFPNLP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GBMPAMKHDGDNODFGELLDDDDGEOEFCGNACCEI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CMIENOOAKCKBLENLBBKIPONLFPMKKLJIHGIP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FOFBKOLPPPEHBDPLMBNGHEAPNBFBLGHGBBEF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OJHJFGMPDFHILBELCOBPAEIBHMJENIIIDFIE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HFFMOHOFFNIPBKGPDFBAIIJKNEPBINLKJHMM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MAMEFHENFGCNLCLLAFKHOJDKBKCLGKCMFKIA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FEIPJAAKBIMBALDPEEJEFNCANOJFPBPJBEMP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JHHMLNHMLIEHLFJLFOOANOEPMKFMFEEJDFKL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MHKLCNMPBIDJDBDMKMABDEFDMNKFLJHKAHAM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NCAPINCKIIDOPBBCBGOOHPAEECGAJAIBPHFM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GDHOLPONLLPBACDFBMJFAIKMNJKOLLMCLAME;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMJDKGAFJDDMDICILHJBHPDKHPDONKDLBPHD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JFAEILIMPOEMEDAJDJLINADNJKLNEEDDNHJG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CHDAEGCMEMFBOECGFJMPIADIDBLKIOBKCCAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IGKHPCCHGIGJABMKHGLPDBEOOFJIJOAJDDMK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LBHKEKPDDGOAJPHFJMNMBIPGPPDFNPBFHHAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FKLDDKDNKMBLGJMNAGLKFIHAFCNMHFJKKIOK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LJINOMFIGFJFDCEMDOIOPHNPJPJCMLFEFGBG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IELLDBAHKHJGBDEIHJOFKBAILNKEAFCJDEFJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PLEJHIBCJGPBKJFLEGOJJHFDCCJMOLNMBNEM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AMIBDCBODDELLLCMBJCIADNEJIANOLIKPIPB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMGOMGMDFNPEAHLPKHNMGFGBGEJIHCCHKLAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HFPOGDMDBLAEANDDPOPFMNENENDGOLCIMOGG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FPCLCCOEFOAILEFNMOEKHOIPFNNIPBIKNDBA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ICEGKCPJMPDKFJBIONKMKOLGDALFFIKPNGAE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KLEGGKBFKBHGGHOPCNNMLPAJCEMDNAAAJKHE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IKNJLLDADJCLFKBBODLGPKGAFPKDFABFLPBO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EBHAAHCBKDBIIJGFPDDMBLFPDLAIFJKLHKAH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GINLACCHEFKBHMKDGBMLEECNDBCKMPBMMIGO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BOBBPCAJLHEBPMGKJKGJFIBBCFHFIAKAOOFA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EOKHIABJBLOHLMBOPCPACNKDBNLCKLPIOAOB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DJDMHHGFMBJGIJNFJALHJMDHFIHGGOGEGMLL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AODJGMEAMAIDDPBEMCEDHFKAABLAKHDBPPIN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DEIDKGGBIHJEFDDAHMBGDJGFLIAEEPJIIJKF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CADIDEEDPEECILHJHGPMKAIHPOPLLOJANHNF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PHHKHHJJMHGAEOGDAAJANAELKPHJGGIDBBNF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BNPGKJBEBIMJJNMEHPABHBJEAHNILEKNGBJI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PFMLALLPDPCDIOJPLNJFAIADJHJCFPHIOCND;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMHCGIFPJDPKHMOFOLDDHEPLOABCOCKPHKPD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EFJEPFHFEPNAOLLPNDHFBBHEHCIBLAJFBAGI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BGAFMJPPACHIEKGNNLAKJFIJAFINBKANOPFM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OIEKFPMBOLONHBBLMHDJIAKFFFMHHCNLBKJA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KPCFJJJGEKIIKJHEHCONPDJAFPAHIFGDKGIE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IBHEFCDIIAJHBELCHOFPBNCFOPEFGFKIFBKP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JLFHKJCIMGCFFPGFBNHBDCELCACJELJLLCOP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GOCDPCIOCGOFHNNGIAPLPPPGMAKEGFOKBLDG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NJLNOILCOBPDBCEEIFKECLPGNFMFAAEDIOAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PLDHGIKDCFBAMOIFOIJEFNKFEELGOKGFJEMO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KDAKICJHGEJIOHPHGDGBDBAMDPBEFKEIODMA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BLFOKKBEJMOHCFACJAFFNBMMKACLMIJIEMLD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GDLFNKPOGIKPIMCBIOIEHBOCJAEFCMGOGOAB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MECCDHNPAPJACLDABJHEAAELFHMFIIONDOEI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LNJDCPANJJEHCAKIDNPNDJIFABELDBODOLFD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IBAOCABFKFDAIBBDGLGNLDPBPJCPBAFJLCHC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IMLIAAINFPICOPADCGHIBCINPPEMGANHPIEO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CJFDLLNOGPCBHJCIDCKEGDCPCJHACGGEJPPC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JBFDGOCOAIMBBHLBKICHFDAFCHGPOGPMNGPG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NDNCBMAAALIKKLNMGBMDCJBBPLAEEEENLAML;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CHLFNKIFHBADBHILFKBGOAEDGKPKIJPPGOIG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ICJNJDEIOMFCICMGDEIDFMDCBLIIJHCOELJM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DBIJALAOPKDFPFFKJJMAEONOHEGKNDPCEOEG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OJDNOJCOHFMONDPLIFFIAFNMMAGEGNKGIIED;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GDAAPPOFKDJMLNMBMONBDDLGDAICAAFOEHAO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMHNFPLGBJOLMMKDCNDMMEFAPFJEJJNNJKHD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GODLJENKIACFPGJOILJMFIACABEJJICHAFPH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NCHBDKHLDNNKMPOBDJPODJKHEFAMMNJBBAPB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BJJABFPMIAPDOBPOANOJGGHMKDAAHFNDANGG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DKFGGLOGMNHHHCAFACDMNLKDPPGHEFHFFOLD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GCAPKDIECDKNPBBHENFBADEAMBJGJHBPKANM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey INADPOENANGNHAJBDAEIABFONOJFBMNMKCPB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KMGJGAJGNIHOJKJHMCEDFAPEPMJBPBKLEEGD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey POEOOBPCFBLCFPPNPABKHCNPPHINEGFHHIIB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MAKCEECPMEDLKMCJGDEJCPOLCIHBJDPMHJGD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LBJJIMBBONMPKOPLEBNAHNCDOADEGGLCNPDO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IJIHJMGFOHHDOGOCMDNFGMKBOKGKPPLGNBMJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DMGDPNOCNJFFJMEEENBCJMAHIHPPPJIMDJOF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MMGOADHGHOINHKAHPHFMMDJGHEFIDHNAGHJF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KDLBOOKLLFKEBNFLJIEFFDLEMPPKABONBCMJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DOFIKMKNJLJEDFOOBLKFIKEJHBKMPENILOMO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NKICFIAJDIHOAHKCAMJLLPCEHAEPMMEJNBOP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IGPHLMLGMJJINHBPGFDFNPEEOLAIKFCPIIDH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DFBJDJDBNBKAEJOECPOFAEALPFJJKIMKLDPL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OEPHPNLNAFKAFKDKNIKLAABFHPHPKCFNJFPO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ABKPJHJHEAIDHFJFKGIHPACLCJGEMPFOGHIK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey INPMLGDFCMFDPIIGCIHMBHCCKBDHIIEBDMDA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ODEJAAPFGKCPMAAOKPFFDGILLEGLMEADMFBI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ECEKAKKJJMOIHKEJPHOBPNLCELLMCJMKBOLG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JKDJPCJEAOIHABABCPIIJHGCFEELNLCODBKE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JEGBFGBPNOEFCOHNHNAHBJLJECJDPJAEGHKB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KNLOODBMFGLOOOGMPJLKECDBHLOMEDGDLKDF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NMNLPCCCBBJKHOCOOCDKGKJFBAPABOFEKIBN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HGABBIEKOLBPDHNDBFLLLHHNBHCEDGLFIIOG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BCINBILEJHFPNHHNDLPJAFOIJLGLFBHKILHH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NIKGOMOECLJEGGIAJHEPPBNLMOOFHBDCCALO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OLCLPBOGJGOGLCKAOFJEMAIIEJAPGBEPBPPL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ILNGNBLJLHJHJENILPOOOEAENOFKOEKPHHIJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IHJLEFJMKPPJOEDMPAMHHKHKAPAOIHGNMEBM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IKFDKFJKNJANGLNDHLEOKCEAFABBHNMJBCPL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EMKHHAILNFOFOAGCNCAPDPICOIEKAHLLCHPP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AKOCNAMOLKCJLHGDMNJNHOGDAJBIALEPNBLD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BGJLPMOKDPPLOEAMNIGFIHKJHAHOHKICFNNM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JJHEJEOGKGNMCGKJINLGDJLHMIABJMBAPKED;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FLCEEFLFDGLKDPPEGMGIHBHHAIAJDCHDMEHK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NMFALLBHGOFKLAHJLDJAKLPCGONKLKMDAFDK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BEJNCHHJJBLJNOIJLKLBPJBNGPHNMHEAAOBD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KCCDKJIIGBHFKMMJJNCLEPBNAFFONNJAABBE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IGHKGGCHCPFJDHKLCJCGLOGDEGHJLPIFGHPP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GHHNJGACGBPLMMBGIOJCCCNCDMFBELPABBHK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LGONDDPOLBGHCBGKKFMOEBNCBPMIPOKGFEIN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LJIJPMBFAOFDIHMDPEIHBEGILAAAGOIHHJKE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EJFDCMLNBLFMLMOIJPNPLCEDPBMKLEKFMGED;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CMJGEADCFNEOBMAFILDEEDENHFMIKPCHFEMM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JDHFHCCGJMAACHCKGHNIFFIMNEDKBIFIAAIC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FCOMEDIKBKJHLIJHNMDADLBAMPCOPGKAENDN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DIKMFDOOBFIBFLHBPBNMNGCOCDIBKCIKNCJM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LKOKAFLFOJLFKDKNDPOHHLFLKPJPGBGIIDAD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NICGINAHGJGFFDHKFPJHIADAAAHJOPBLPNHF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EMLGCELDDKPGIFKNGNJMINLHIEFMPAAICKDG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PFBNDBBJAHAHFFKFKBDPMFLKEAAEIDADLFJI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GLHBIOIADBEBPOPMBNFNGMNAEGLMGPOIFCAA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HFDMIPKHGEIPMMICHIDKBMKKPKDFLCJNCLKP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AIMIAEDENGFJADPHBIJKDECIKHOPDLKOLJHM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DPAODKBNJBMDIPCFDMHNIAEEKDAJFOCPFIHC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OBKNDEKEHKJGPLHDGBBJFFFGDMLICAGJEKCD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NLGLEGDPMJAFMPFLAJHNIDDPHJHBLELFNNKI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IMDHCCLGBGFDPOGLKDCMCBLEFNKNFKCJKFDP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CLMFLJKCCDFOMBCBMFIOIFKCNBCLBNJPMPDD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KAJALJKPFDENNAPAOJAOLEFAJNDDGKJLIJCH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PGPOILFOOENLFNDICOJFLMPNBLPNMNAMPIFE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ALFEGHODDPIHHDIHALBAEGELPGPGJLEGCDDG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CONKCJCGDPFLGAKMJHLAMHMFNEILPEMGAKLE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JENOAPOGJBGHPKIGEHHEADBKJIIFMHNCCJLO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GELIOFMJKPNIKCNOIJLIIKLKMKMNJLIAMFCH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MFODAKEDDOEAOMEEFCACAMHADHLAJDJMGMHH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HINPPFHCEOMBLEJLJNDJJLKMJCFKELPBMHOI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KKEEEEOJFAGACKPLIJOJHDCGFJODBEJNMEHF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FDDIHFFKMFOMIKJAPKPPGKDGJOJIEKNENFAI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KIJCCDGCHHGMLEOEMNOFNFMPIEGCFHMEFHGN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BDODIBDBBPMDNLDKIJLCAEPLPGGIBLJIIIAH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LDNKCCOJMALGPOFNKMJDEMIHJLELPICLMCKE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BPIGKFDJMGOJAOEBCEKMLGBKOEFCLIJAHOIM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PGCNICFKIJPJJPAHIOJOKONFLHDJDEDMFDOK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ANBELDGNOHEHKBDDKFJEFMDCAFIDDBAIEIDK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NJEJELJCOGHEJKCAMNPPDLJHEELBABOOLOAA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GPJGPAHIJKOKJDEJAGPLOEMAODOFJMDJBONK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DLHNEFEOOACIEJBOCAADOBNGPFBEHDJAKJFL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CBAEEBDCKNKBBKLKHLFPJAGFICNJOLHPGHOM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NBMPMKFKBAGGHEPPMCKMGKDAJENFGEMFLKCD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MOCMLGCINHKBOFEBPLGLOPPCIMBLGHNPDIEK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AGCLPACELBCEJONPOHGMOOCKGJNBLDAGIMPE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GLLIGBHNHJKKGGBBIOFOGEAKNLAFEMGIHOBH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AHAOCOJPENFCEOBINFMHBLMDILEIIDDJCBFP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PFFEHPFBDDBCEJCCHEHIIAKKAIFPKDINCBHG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GHBFNMICAHKFKPNPPJDGFDEALKIGKGHCAKFJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EEGIMGLAPAMIAHBFBGDOCJCKDHJOLLHHEBKK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KNJDHCFMJGDADBPKMDKHLIBIHONAKHADBLKP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JBHCFEODIPAIFPHDIEIIILKPLPIKAEFCJNMC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HJNJFNIEPFAPAGFNDCINCAEBMEFNFPOJFHOB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GIAEHHLNEHDIIMFDGFHOIBIPOHMPGCJDMPGE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CHBGKIIDNJHENDCIDGAFDKOEMOMPNJACHNCH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LKPJPDIMIFBDJMOGJCLJODHBEAHJKGGFMGKM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ODCKCLEDGLCJCFAFMHJIENPAIIKAOFONGOOM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JJOKAHILOONLALANPNJIGNCBJOECHOABPJAL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CBJCDMCBKIDBGNMEKBODOKLPOEMMGNOBOANH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MEMKLEBOBNCNPCPIDMCKGNAFOBPEJDDBGEHC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GEOPHAAEPEIFAFABHBLONFPGHGHHADFNBJNO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MOFEGLHAPOHMBCKFEGGOMIKDFMLAACDNAOIA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey APCEHAOJHJAAAMHFLAPDEDAIMNEJBMLCCNPO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FBMFPGLAHJHDBGDNAPMKPEHKLJAJKMNOLODN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DHHHPFFAFEMJKOGKGDJGGNPADOPKKMJDOCHE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NKNKHJLOFHMCMELNJFLCLMHBADAEKNMILPAJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HAALDOIKJNCAJAMDHHKDIFKJEILIKCDNHICM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LFEPLKPPJLNPKHCNGJNDLOAKMLEIIHDNPOCA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KGJCLFFLMOAMONKMECJEIMOEJOEPDHHBLBPJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OOFHKMABMODGFOGMFPPDAANKBPEFMDBJIINH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FFLNMKKICEJJPNNBGKIOABIMIIFIDOHBNHJP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LPOPPNMFMFJLNEBCFJNGLOBHGFDKKDMJIHGL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OCLEEJCMJFMBHBNDELPMDAAJMOBKPHBCHMCP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ACMHCOKJECFEADIBIHKLAAEMDCOKGJIDFJPC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GCDPHEAGNBHGAAGELMADCBJMHIDNBINOLNMI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MGKOAHDFAAHLPCBLKPBOHAMJDCAJFIHBJHEH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DHJBGBKKLPBBLMDOHKDFDJAPJKFGCFNINIDE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KCAMBOBOFNIHHCGCEACMMCPEKHMPKPDGJJLH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GJBMJIIKDCLCKLLOECIILEEOKMCBOAAHEHEH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OHDHOGPCMDKDLPCNJPPFDMADBJPHAOPJGKII;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EBGABBLFLPFNLFDFDMFNHNDJOOJLGAGGJDAA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OICCJACPJODANEMFOHBNJKKDINNAHAIOLAAH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JIOLFDCNOCPNDAMLLKIENGCJDMHCMEHOKBPN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NMBIMCLGFCHKGGOIHNNKOCCBMPEFFAPENNAN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LPLFADOOBNKODOFOLJJFJGOMOCPDBOBJEFGM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MMNFIDCKBBJMLBPLHGNDKOHNPECHHBABJOFG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LBPHBPHFFHAHHDIEEJIGPMBOMFGOAELGOLNO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ACICNMGOOJGGNEJEGOLGOPMHIJIFBLGNOHKB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KCGOCDAHJAANNKFDHHHGEOFKDNBHMNIJGLGP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IJLEPCJIDLABDMELDFCGINCCHGBLNNHKNHBO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PFEHABEJDMFGLJFGJKCHNCJMEJLMFMDEJGBK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GGPBFIBFAHKIKBCBHAGNEOKEDOHOBNEILHFM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PBNOMOMFPNELFPMJENFCFDAKOLJKCOIANMND;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MCHAKBCJDDHIIIBEAOPBNIHPJGNMFHADHOKB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MKLKBOJNGMNGNCAMMLIKJDGNOPLHILKACEEN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KOCAAJLLKAGALKBHGNKMOHBEKKDDAOIEHCHF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JCJHJJNKHNDIACLDEBKPICPKHIHDBODPJJFM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IEMHAGOGJDFDOLBJIFNBPMAFMFAJGCKLFLGD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JDPEFCLGKCOJNIBHFBCODGEAKKGNPFFEBKMH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GICNOIKEBKNNGFIGLIAODMNGMCEOLHOFLABF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NHFPNNNFJFOPBPADHGBEEEBINMFLILANIPGI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PHKAIPHAHLHHMJOLBKGIAOHGLBEBJPCEJMMC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CNFMPLNHNBOLHNAKCEENGLNMBJPENCAPGJHH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EKNBCEGKHMODKJBBCJFPBKKAAHDCAJFGHOBO;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KMELILKNBPJEANJHDEPBLIHKKENHDCOOBLFG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ELEFCJINPKODIFLLMGMNLHGNBCGAICHLLIHL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HPDGOKPGLOEBNOMCPJPBBDDKHNODCDEGHINE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HENPMFMFDPMFIMMPFOAIBNHDJPAJPPCIIOID;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OIICAJKLDPMLCHKIENAOCPGJPOEACEMFMCEM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JPJBGODMLADFLGICFAMDBBCJAFAIEKGJBOOJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DPGBOCFNEACAINCPBHMFEPNMCJOJDEANDGBN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IKNIINHBIMPLEONECKOHDJOHKHMPEMBIDLKE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IKCOIEFIPLOMJFDFJOBNDGOPCHBGPOJLOAKK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JKACICPHICAMAMBEBOILPCCIDPINGBPNHKNH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GHKFCNCOCPMMIKJDCMLNCJCFJHMFAKONAFBE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GEEIAKIEGLAACADFAIMACHPPIOJAJFGGKNLH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HLCNGFBDHPMPLODGGGOJMGHPBBFCGOFGLIIP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PPMLBMIBBKEFPDCHLOGDEOCKLJHKPOEIKBIA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JDPKHJKLGBCDLEALAKEOFKPNALKLBLJLFEKN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MODLDNHPNLMHCHHDBNGIMDECCGNLKKOFGAAA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JNEMNPHGFGDDCMEHAGAOHKCODBNGHOCFFIHE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EHHCMCMMGFDBFJIPFLGICAPDKIHMEEJMNAKI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CMJGCBLNBDMMBALKODOFPNENIHFGNFMJKLJG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FDGFNNHKJKPLEODLFDBIPDFNLBMNMEHKBEPE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EIKDOLLGAPCNHJHGGPMDGNCFIBJGHOPFHPEF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MIKDOJFIMDDEJELOMKHAFLPLHIGCODPPKPHI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey POMDGFHOMJBJFCIFOPPJGBLPPKFDGIJENFHM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BHICMFEPFJPNOBAPLMPHBCODOMBBLHHIEHEP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BIIBKKPPKOINFFJHNNECADOKCFLNOOFGLCCB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HAMGFLDLAOHMJGLLLMICMNJBOAMICPJHNHDG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GNIDNCFKNMNJNNAFAALOHEMKJIIPMBONAIIB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EIDEIJGAJNHLCOBOLHAOOCEFJEGJFFNFLIOL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FFNGFIPHFEBAKKLIEMLHIKNMAPMJOACNPOIJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KIHHKIJOEDLDGGBJMLKEIKLKEDBDGHJLHPGM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LJPEPHNHAJLEBIKAEMIAHKFNEBMFLBBNGCLL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JBFELFJDGDFMCOCFGDHOADABFMKIBHIFBNJJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PGPPABJGGFNOKPNFOCONBAKBPBNMKKEDECNB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BPAEMOAGLHNALGEIJLMEGDDKICJOKDHEMNAP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FKCCEJJCEFNPGDPEEIDLOMAOPHHFPJDEIIIJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ECOOOBPPIPCELBBGJNCPFDKFDAGKKDIDJCHP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PCLLBODKECPNDPONOMGCIGOIGOLCEENAJJLH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KOOOGLALDCJOACHJAHFDDDKDMJHOHOIPBMJC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JMBBMIALFDCGGFNKOJENMIAJMPPIPBMANNIL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FNOEEMLNINGFIIOHJHMFPLPKFBAKDLLPFBBC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CCMNIAAKMICMNHCMMMGDCMLOBHLHLIBMHLNN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NFCFPGACEGOEFMAOJPJEBCACBHIIKJFMGFLB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey LNLMAEDJIMHOFOLDIDKEDNEJNMPEHCCGHEHP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AAMHJPMNKALAKIMEEACDIFHIMDFBDEFDKAFL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HDKOKPJIBKDHMLGPBDECJKIIICOJNFPHFOIN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MCLINGMDOHGGIKAIPBNAPIFHOLFHJFMINBFP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BBNCOMMBNMCLLBHBHCLIPBJBMMIGFFNLBOPN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EMEAGCHFDBHEAKMBCNLPBJCIDDLEENENCCHF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PAIFGOHJIDDFDKJEKJJIJHLEOCNAOLIEJAMJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey PKANBFBAOLKKFDFBOPFFLCKFMJMLLGECLKMP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KBPCILHIPHCHPMGGOAAALBNGGAJMJGPMAMFP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IBNEFCFPABEHFHFOJFCIIHHANLKDOGMPNIEB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EFOEJICPPDJLACFLAEEIGGKHKCFDFKNFOEIB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AJFCBNEAPOOIMHAHELHJCGKBCGJKAAGHKMNB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HNLHAOJIFDHLBJIBAMOMIHFAHNEKMEMLKMHB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NBJHBCAMGCFJNMAAELIOBMONMCOOFBCOHEJE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JBDKFKALHFFNJKPODGDBGOPLFMJAOIDGCHMB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KMONKBDHCAPIPCNILBBFGNFOPODJKJHGBGPC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MLJNIKFHNOLMPOAGCJBFPDPPNIDIMLAGOHMG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MDDFBMDPDJPLMHJKNKIDICABLGOFHHMNNAOG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GADAGPIEOLABNJONIEEGIOMNGHCPFCAPAMBD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AGOPJEBDLKONHAMIANMJBNBKBAJFEDDEBIAJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey AKELHCBNBBPAKIEICJMIOFBNMEEPJHAEGEPK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DFAPHFAMPKLLCNHJACANENMBAAJHKFMNEECP;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KCFPHBOLKKBMPHEMJHHJHFGEHHBCBAOMHPJM;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EBANEGFAHGIENEKIDJAFHEAOBHOEMCFIILGN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BGDGDMIMDLOGNAJLPHFPCEKEFGONNLIOBILD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IGMPBPDKIMJMHKPKHGOJJJKCBOFEANPGHJEG;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JKLNNJBJFNJLALLCMKGGJMLOHCBNDLNCBLBA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey APDJKDPDCBJCJCMOOGHMOGOHPGLFIPBFJNMI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMDDMEPDGBDOCLEHPFMDOFPLJLHINMEDINIE;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GAIEMBCIBGCOMDJFLOFFPIGJIBPBGMEHGFLD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MCPNMKOIBNENIKCFKOKEDNMGCDGGKHKFPKCN;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JAFPAOLPKKFBAMMPOCMJFHFFHFMGJCBLNCCA;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey CGILNAPJFIHFEKBNBACAJGPNEGHKBJEMEPOH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey JJBJLKJEBDHHAECBDGNOCDFAPOIPLHFDKNEF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey EKHJNJLKKBBMHDOHKLCKCILABGCFBNCNBOBF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FIDBOAAILDDOGHAAFKNGPIDBDHLOEMIHAINH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey KGJLCOKEKGEACGDJMNECNFBLDJDNGAIMFEEI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GDLDMMOIMOGIIOGONNKJCBPKMGKMPPBNOPHJ;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey FEIKGHKACMBBJIEEMCNEKAIPKKIAGNILNLPL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MPCIMLBNOCNHMGGIOKIGEDEJHKOLECKJGGKL;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DMDLGGDBHICBKMGHHLAEGOKAGOENNADGNGIK;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MHICDPILDJLBBCOMBJLJJDFDHCLEHAFNDAOI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey ELNKAJDOBPFNICGAHFBLIEEKBIHICOHOMEGF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GDMNLANBHMHLFMIIDDKEMODHKNLMJEJPNAMC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BLPNICLOCJONKHKAKBIIPKOICJCFLNGDPFOI;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey NLMLNJCBPBKJNLMCMAOAGIOOAOHEDOKGMHBC;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey OHNLALKFIANIMNLOOHDJLKPKFKJFMCGGIILB;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey BOOKMGFPDKBPINGLALPGAICNACGFAKIKPOHH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey MGELIJBAJCEMNPHDPOBGBBAJLCCKJNBCIJNF;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey GGBGGJMEEHIDAEPDGOOLADPNFIEHKIGECKJH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey IADKJIOBBAFBBLJCFMCKFFLPCGIAPHOCMEBD;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey HNHEKBDCGBKAPEKKOBMCKOKAHGHMJAINFOPH;
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey DNFPCPBEFFOLKIDBIEMLGHLKFKHLJJNGCCBH;
        }
    }
}
