using System.Runtime.InteropServices;
namespace ql {
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
internal partial class sc {
 internal static byte[] aoi;
 internal static string[] aoj;
 static string aok(int index,int offset,int length) {
  string value=System.Text.Encoding.UTF8.GetString(aoi,offset,length);
  aoj[index]=value;
  return value;
 }
 public static string A() {
  return aoj[0]??aok(0,1409,11);
 }
 public static string a() {
  return aoj[1]??aok(1,1420,17);
 }
 public static string B() {
  return aoj[2]??aok(2,0,12);
 }
 public static string b() {
  return aoj[3]??aok(3,12,2);
 }
 public static string C() {
  return aoj[4]??aok(4,10540,14);
 }
 public static string c() {
  return aoj[5]??aok(5,10554,17);
 }
 public static string D() {
  return aoj[6]??aok(6,10571,42);
 }
 public static string d() {
  return aoj[7]??aok(7,10613,59);
 }
 public static string E() {
  return aoj[8]??aok(8,10672,2);
 }
 public static string e() {
  return aoj[9]??aok(9,10674,37);
 }
 public static string F() {
  return aoj[10]??aok(10,10711,49);
 }
 public static string f() {
  return aoj[11]??aok(11,10760,10);
 }
 public static string G() {
  return aoj[12]??aok(12,10770,60);
 }
 public static string g() {
  return aoj[13]??aok(13,10830,61);
 }
 public static string H() {
  return aoj[14]??aok(14,10891,9);
 }
 public static string h() {
  return aoj[15]??aok(15,10900,68);
 }
 public static string I() {
  return aoj[16]??aok(16,10968,5);
 }
 public static string i() {
  return aoj[17]??aok(17,10973,6);
 }
 public static string J() {
  return aoj[18]??aok(18,3338,0);
 }
 public static string j() {
  return aoj[19]??aok(19,10979,6);
 }
 public static string K() {
  return aoj[20]??aok(20,10985,11);
 }
 public static string k() {
  return aoj[21]??aok(21,10996,2);
 }
 public static string L() {
  return aoj[22]??aok(22,10998,20);
 }
 public static string l() {
  return aoj[23]??aok(23,11018,1);
 }
 public static string M() {
  return aoj[24]??aok(24,11019,16);
 }
 public static string m() {
  return aoj[25]??aok(25,11035,14);
 }
 public static string N() {
  return aoj[26]??aok(26,3338,1);
 }
 public static string n() {
  return aoj[27]??aok(27,14,6);
 }
 public static string O() {
  return aoj[28]??aok(28,11049,12);
 }
 public static string o() {
  return aoj[29]??aok(29,11061,17);
 }
 public static string P() {
  return aoj[30]??aok(30,11078,3);
 }
 public static string p() {
  return aoj[31]??aok(31,11081,5);
 }
 public static string Q() {
  return aoj[32]??aok(32,11086,3);
 }
 public static string q() {
  return aoj[33]??aok(33,11089,4);
 }
 public static string R() {
  return aoj[34]??aok(34,11093,14);
 }
 public static string r() {
  return aoj[35]??aok(35,20,19);
 }
 public static string S() {
  return aoj[36]??aok(36,11107,16);
 }
 public static string s() {
  return aoj[37]??aok(37,11123,13);
 }
 public static string T() {
  return aoj[38]??aok(38,11136,25);
 }
 public static string t() {
  return aoj[39]??aok(39,11161,27);
 }
 public static string U() {
  return aoj[40]??aok(40,11188,25);
 }
 public static string u() {
  return aoj[41]??aok(41,11213,26);
 }
 public static string V() {
  return aoj[42]??aok(42,11239,21);
 }
 public static string v() {
  return aoj[43]??aok(43,8191,1);
 }
 public static string W() {
  return aoj[44]??aok(44,11260,38);
 }
 public static string w() {
  return aoj[45]??aok(45,11298,5);
 }
 public static string X() {
  return aoj[46]??aok(46,11303,9);
 }
 public static string x() {
  return aoj[47]??aok(47,11312,21);
 }
 public static string Y() {
  return aoj[48]??aok(48,11333,29);
 }
 public static string y() {
  return aoj[49]??aok(49,11362,53);
 }
 public static string Z() {
  return aoj[50]??aok(50,11415,10);
 }
 public static string z() {
  return aoj[51]??aok(51,11425,30);
 }
 public static string aA() {
  return aoj[52]??aok(52,11455,15);
 }
 public static string aa() {
  return aoj[53]??aok(53,11470,37);
 }
 public static string aB() {
  return aoj[54]??aok(54,11507,8);
 }
 public static string ab() {
  return aoj[55]??aok(55,11515,4);
 }
 public static string aC() {
  return aoj[56]??aok(56,11519,10);
 }
 public static string ac() {
  return aoj[57]??aok(57,11529,22);
 }
 public static string aD() {
  return aoj[58]??aok(58,11551,28);
 }
 public static string ad() {
  return aoj[59]??aok(59,11579,12);
 }
 public static string aE() {
  return aoj[60]??aok(60,11591,57);
 }
 public static string ae() {
  return aoj[61]??aok(61,11648,10);
 }
 public static string aF() {
  return aoj[62]??aok(62,11658,25);
 }
 public static string af() {
  return aoj[63]??aok(63,11683,1);
 }
 public static string aG() {
  return aoj[64]??aok(64,11684,6);
 }
 public static string ag() {
  return aoj[65]??aok(65,11690,48);
 }
 public static string aH() {
  return aoj[66]??aok(66,11738,40);
 }
 public static string ah() {
  return aoj[67]??aok(67,11778,18);
 }
 public static string aI() {
  return aoj[68]??aok(68,11796,37);
 }
 public static string ai() {
  return aoj[69]??aok(69,11833,4);
 }
 public static string aJ() {
  return aoj[70]??aok(70,11837,11);
 }
 public static string aj() {
  return aoj[71]??aok(71,11848,16);
 }
 public static string aK() {
  return aoj[72]??aok(72,11864,9);
 }
 public static string ak() {
  return aoj[73]??aok(73,11873,14);
 }
 public static string aL() {
  return aoj[74]??aok(74,11887,10);
 }
 public static string al() {
  return aoj[75]??aok(75,11897,20);
 }
 public static string aM() {
  return aoj[76]??aok(76,11917,6);
 }
 public static string am() {
  return aoj[77]??aok(77,11923,43);
 }
 public static string aN() {
  return aoj[78]??aok(78,11966,49);
 }
 public static string an() {
  return aoj[79]??aok(79,12015,24);
 }
 public static string aO() {
  return aoj[80]??aok(80,12039,31);
 }
 public static string ao() {
  return aoj[81]??aok(81,12070,21);
 }
 public static string aP() {
  return aoj[82]??aok(82,12091,37);
 }
 public static string ap() {
  return aoj[83]??aok(83,12128,6);
 }
 public static string aQ() {
  return aoj[84]??aok(84,12134,15);
 }
 public static string aq() {
  return aoj[85]??aok(85,12149,22);
 }
 public static string aR() {
  return aoj[86]??aok(86,12171,19);
 }
 public static string ar() {
  return aoj[87]??aok(87,12190,33);
 }
 public static string aS() {
  return aoj[88]??aok(88,12223,47);
 }
 public static string @as() {
  return aoj[89]??aok(89,12270,41);
 }
 public static string aT() {
  return aoj[90]??aok(90,12311,12);
 }
 public static string at() {
  return aoj[91]??aok(91,12323,16);
 }
 public static string aU() {
  return aoj[92]??aok(92,12339,39);
 }
 public static string au() {
  return aoj[93]??aok(93,12378,20);
 }
 public static string aV() {
  return aoj[94]??aok(94,12398,17);
 }
 public static string av() {
  return aoj[95]??aok(95,12415,7);
 }
 public static string aW() {
  return aoj[96]??aok(96,12422,13);
 }
 public static string aw() {
  return aoj[97]??aok(97,12435,19);
 }
 public static string aX() {
  return aoj[98]??aok(98,12454,10);
 }
 public static string ax() {
  return aoj[99]??aok(99,12464,10);
 }
 public static string aY() {
  return aoj[100]??aok(100,12474,10);
 }
 public static string ay() {
  return aoj[101]??aok(101,12484,10);
 }
 public static string aZ() {
  return aoj[102]??aok(102,12494,27);
 }
 public static string az() {
  return aoj[103]??aok(103,12521,25);
 }
 public static string BA() {
  return aoj[104]??aok(104,12546,23);
 }
 public static string Ba() {
  return aoj[105]??aok(105,12569,17);
 }
 public static string BB() {
  return aoj[106]??aok(106,12586,23);
 }
 public static string Bb() {
  return aoj[107]??aok(107,12609,18);
 }
 public static string BC() {
  return aoj[108]??aok(108,12627,27);
 }
 public static string Bc() {
  return aoj[109]??aok(109,1437,1);
 }
 public static string BD() {
  return aoj[110]??aok(110,12654,42);
 }
 public static string Bd() {
  return aoj[111]??aok(111,12696,9);
 }
 public static string BE() {
  return aoj[112]??aok(112,12705,35);
 }
 public static string Be() {
  return aoj[113]??aok(113,12740,9);
 }
 public static string BF() {
  return aoj[114]??aok(114,12749,3);
 }
 public static string Bf() {
  return aoj[115]??aok(115,12752,37);
 }
 public static string BG() {
  return aoj[116]??aok(116,12789,20);
 }
 public static string Bg() {
  return aoj[117]??aok(117,12809,5);
 }
 public static string BH() {
  return aoj[118]??aok(118,12814,5);
 }
 public static string Bh() {
  return aoj[119]??aok(119,12819,20);
 }
 public static string BI() {
  return aoj[120]??aok(120,12839,18);
 }
 public static string Bi() {
  return aoj[121]??aok(121,12857,40);
 }
 public static string BJ() {
  return aoj[122]??aok(122,12897,37);
 }
 public static string Bj() {
  return aoj[123]??aok(123,0,0);
 }
 public static string BK() {
  return aoj[124]??aok(124,3339,30);
 }
 public static string Bk() {
  return aoj[125]??aok(125,0,0);
 }
 public static string BL() {
  return aoj[126]??aok(126,0,0);
 }
 public static string Bl() {
  return aoj[127]??aok(127,0,0);
 }
 public static string BM() {
  return aoj[128]??aok(128,0,0);
 }
 public static string Bm() {
  return aoj[129]??aok(129,0,0);
 }
 public static string BN() {
  return aoj[130]??aok(130,0,0);
 }
 public static string Bn() {
  return aoj[131]??aok(131,0,0);
 }
 public static string BO() {
  return aoj[132]??aok(132,0,0);
 }
 public static string Bo() {
  return aoj[133]??aok(133,0,0);
 }
 public static string BP() {
  return aoj[134]??aok(134,0,0);
 }
 public static string Bp() {
  return aoj[135]??aok(135,0,0);
 }
 public static string BQ() {
  return aoj[136]??aok(136,0,0);
 }
 public static string Bq() {
  return aoj[137]??aok(137,0,0);
 }
 public static string BR() {
  return aoj[138]??aok(138,0,0);
 }
 public static string Br() {
  return aoj[139]??aok(139,0,0);
 }
 public static string BS() {
  return aoj[140]??aok(140,0,0);
 }
 public static string Bs() {
  return aoj[141]??aok(141,0,0);
 }
 public static string BT() {
  return aoj[142]??aok(142,0,0);
 }
 public static string Bt() {
  return aoj[143]??aok(143,0,0);
 }
 public static string BU() {
  return aoj[144]??aok(144,0,0);
 }
 public static string Bu() {
  return aoj[145]??aok(145,1530,7);
 }
 public static string BV() {
  return aoj[146]??aok(146,1537,7);
 }
 public static string Bv() {
  return aoj[147]??aok(147,0,0);
 }
 public static string BW() {
  return aoj[148]??aok(148,12934,11);
 }
 public static string Bw() {
  return aoj[149]??aok(149,0,0);
 }
 public static string BX() {
  return aoj[150]??aok(150,0,0);
 }
 public static string Bx() {
  return aoj[151]??aok(151,0,0);
 }
 public static string BY() {
  return aoj[152]??aok(152,0,0);
 }
 public static string By() {
  return aoj[153]??aok(153,12945,12);
 }
 public static string BZ() {
  return aoj[154]??aok(154,0,0);
 }
 public static string Bz() {
  return aoj[155]??aok(155,0,0);
 }
 public static string bA() {
  return aoj[156]??aok(156,0,0);
 }
 public static string ba() {
  return aoj[157]??aok(157,0,0);
 }
 public static string bB() {
  return aoj[158]??aok(158,0,0);
 }
 public static string bb() {
  return aoj[159]??aok(159,0,0);
 }
 public static string bC() {
  return aoj[160]??aok(160,12957,11);
 }
 public static string bc() {
  return aoj[161]??aok(161,0,0);
 }
 public static string bD() {
  return aoj[162]??aok(162,0,0);
 }
 public static string bd() {
  return aoj[163]??aok(163,12968,12);
 }
 public static string bE() {
  return aoj[164]??aok(164,0,0);
 }
 public static string be() {
  return aoj[165]??aok(165,0,0);
 }
 public static string bF() {
  return aoj[166]??aok(166,0,0);
 }
 public static string bf() {
  return aoj[167]??aok(167,15410,22);
 }
 public static string bG() {
  return aoj[168]??aok(168,15432,21);
 }
 public static string bg() {
  return aoj[169]??aok(169,15453,15);
 }
 public static string bH() {
  return aoj[170]??aok(170,0,0);
 }
 public static string bh() {
  return aoj[171]??aok(171,1551,17);
 }
 public static string bI() {
  return aoj[172]??aok(172,1544,7);
 }
 public static string bi() {
  return aoj[173]??aok(173,1568,18);
 }
 public static string bJ() {
  return aoj[174]??aok(174,8192,7);
 }
 public static string bj() {
  return aoj[175]??aok(175,0,0);
 }
 public static string bK() {
  return aoj[176]??aok(176,8199,17);
 }
 public static string bk() {
  return aoj[177]??aok(177,8216,32);
 }
 public static string bL() {
  return aoj[178]??aok(178,8248,23);
 }
 public static string bl() {
  return aoj[179]??aok(179,8271,2);
 }
 public static string bM() {
  return aoj[180]??aok(180,39,2);
 }
 public static string bm() {
  return aoj[181]??aok(181,8273,15);
 }
 public static string bN() {
  return aoj[182]??aok(182,8288,12);
 }
 public static string bn() {
  return aoj[183]??aok(183,0,0);
 }
 public static string bO() {
  return aoj[184]??aok(184,8300,15);
 }
 public static string bo() {
  return aoj[185]??aok(185,8315,25);
 }
 public static string bP() {
  return aoj[186]??aok(186,4074,6);
 }
 public static string bp() {
  return aoj[187]??aok(187,8340,4);
 }
 public static string bQ() {
  return aoj[188]??aok(188,4080,77);
 }
 public static string bq() {
  return aoj[189]??aok(189,4157,4);
 }
 public static string bR() {
  return aoj[190]??aok(190,4161,9);
 }
 public static string br() {
  return aoj[191]??aok(191,4170,14);
 }
 public static string bS() {
  return aoj[192]??aok(192,4184,32);
 }
 public static string bs() {
  return aoj[193]??aok(193,4216,50);
 }
 public static string bT() {
  return aoj[194]??aok(194,4266,8);
 }
 public static string bt() {
  return aoj[195]??aok(195,8344,17);
 }
 public static string bU() {
  return aoj[196]??aok(196,0,0);
 }
 public static string bu() {
  return aoj[197]??aok(197,1438,20);
 }
 public static string bV() {
  return aoj[198]??aok(198,1458,53);
 }
 public static string bv() {
  return aoj[199]??aok(199,1511,19);
 }
 public static string bW() {
  return aoj[200]??aok(200,0,0);
 }
 public static string bw() {
  return aoj[201]??aok(201,0,0);
 }
 public static string bX() {
  return aoj[202]??aok(202,1586,9);
 }
 public static string bx() {
  return aoj[203]??aok(203,1595,8);
 }
 public static string bY() {
  return aoj[204]??aok(204,0,0);
 }
 public static string by() {
  return aoj[205]??aok(205,0,0);
 }
 public static string bZ() {
  return aoj[206]??aok(206,0,0);
 }
 public static string bz() {
  return aoj[207]??aok(207,0,0);
 }
 public static string CA() {
  return aoj[208]??aok(208,12980,37);
 }
 public static string Ca() {
  return aoj[209]??aok(209,0,0);
 }
 public static string CB() {
  return aoj[210]??aok(210,0,0);
 }
 public static string Cb() {
  return aoj[211]??aok(211,0,0);
 }
 public static string CC() {
  return aoj[212]??aok(212,0,0);
 }
 public static string Cc() {
  return aoj[213]??aok(213,0,0);
 }
 public static string CD() {
  return aoj[214]??aok(214,0,0);
 }
 public static string Cd() {
  return aoj[215]??aok(215,0,0);
 }
 public static string CE() {
  return aoj[216]??aok(216,0,0);
 }
 public static string Ce() {
  return aoj[217]??aok(217,0,0);
 }
 public static string CF() {
  return aoj[218]??aok(218,0,0);
 }
 public static string Cf() {
  return aoj[219]??aok(219,0,0);
 }
 public static string CG() {
  return aoj[220]??aok(220,13017,7);
 }
 public static string Cg() {
  return aoj[221]??aok(221,0,0);
 }
 public static string CH() {
  return aoj[222]??aok(222,0,0);
 }
 public static string Ch() {
  return aoj[223]??aok(223,0,0);
 }
 public static string CI() {
  return aoj[224]??aok(224,0,0);
 }
 public static string Ci() {
  return aoj[225]??aok(225,0,0);
 }
 public static string CJ() {
  return aoj[226]??aok(226,0,0);
 }
 public static string Cj() {
  return aoj[227]??aok(227,0,0);
 }
 public static string CK() {
  return aoj[228]??aok(228,0,0);
 }
 public static string Ck() {
  return aoj[229]??aok(229,0,0);
 }
 public static string CL() {
  return aoj[230]??aok(230,0,0);
 }
 public static string Cl() {
  return aoj[231]??aok(231,0,0);
 }
 public static string CM() {
  return aoj[232]??aok(232,13024,26);
 }
 public static string Cm() {
  return aoj[233]??aok(233,0,0);
 }
 public static string CN() {
  return aoj[234]??aok(234,0,0);
 }
 public static string Cn() {
  return aoj[235]??aok(235,0,0);
 }
 public static string CO() {
  return aoj[236]??aok(236,0,0);
 }
 public static string Co() {
  return aoj[237]??aok(237,0,0);
 }
 public static string CP() {
  return aoj[238]??aok(238,0,0);
 }
 public static string Cp() {
  return aoj[239]??aok(239,0,0);
 }
 public static string CQ() {
  return aoj[240]??aok(240,0,0);
 }
 public static string Cq() {
  return aoj[241]??aok(241,0,0);
 }
 public static string CR() {
  return aoj[242]??aok(242,0,0);
 }
 public static string Cr() {
  return aoj[243]??aok(243,0,0);
 }
 public static string CS() {
  return aoj[244]??aok(244,0,0);
 }
 public static string Cs() {
  return aoj[245]??aok(245,0,0);
 }
 public static string CT() {
  return aoj[246]??aok(246,0,0);
 }
 public static string Ct() {
  return aoj[247]??aok(247,0,0);
 }
 public static string CU() {
  return aoj[248]??aok(248,0,0);
 }
 public static string Cu() {
  return aoj[249]??aok(249,0,0);
 }
 public static string CV() {
  return aoj[250]??aok(250,13050,9);
 }
 public static string Cv() {
  return aoj[251]??aok(251,13059,9);
 }
 public static string CW() {
  return aoj[252]??aok(252,0,0);
 }
 public static string Cw() {
  return aoj[253]??aok(253,0,0);
 }
 public static string CX() {
  return aoj[254]??aok(254,0,0);
 }
 public static string Cx() {
  return aoj[255]??aok(255,0,0);
 }
 public static string CY() {
  return aoj[256]??aok(256,0,0);
 }
 public static string Cy() {
  return aoj[257]??aok(257,0,0);
 }
 public static string CZ() {
  return aoj[258]??aok(258,0,0);
 }
 public static string Cz() {
  return aoj[259]??aok(259,0,0);
 }
 public static string cA() {
  return aoj[260]??aok(260,0,0);
 }
 public static string ca() {
  return aoj[261]??aok(261,0,0);
 }
 public static string cB() {
  return aoj[262]??aok(262,0,0);
 }
 public static string cb() {
  return aoj[263]??aok(263,13068,1);
 }
 public static string cC() {
  return aoj[264]??aok(264,0,0);
 }
 public static string cc() {
  return aoj[265]??aok(265,0,0);
 }
 public static string cD() {
  return aoj[266]??aok(266,0,0);
 }
 public static string cd() {
  return aoj[267]??aok(267,0,0);
 }
 public static string cE() {
  return aoj[268]??aok(268,0,0);
 }
 public static string ce() {
  return aoj[269]??aok(269,0,0);
 }
 public static string cF() {
  return aoj[270]??aok(270,0,0);
 }
 public static string cf() {
  return aoj[271]??aok(271,0,0);
 }
 public static string cG() {
  return aoj[272]??aok(272,0,0);
 }
 public static string cg() {
  return aoj[273]??aok(273,13069,21);
 }
 public static string cH() {
  return aoj[274]??aok(274,13090,13);
 }
 public static string ch() {
  return aoj[275]??aok(275,13103,11);
 }
 public static string cI() {
  return aoj[276]??aok(276,13114,13);
 }
 public static string ci() {
  return aoj[277]??aok(277,13127,16);
 }
 public static string cJ() {
  return aoj[278]??aok(278,1636,3);
 }
 public static string cj() {
  return aoj[279]??aok(279,13143,5);
 }
 public static string cK() {
  return aoj[280]??aok(280,13148,8);
 }
 public static string ck() {
  return aoj[281]??aok(281,13156,36);
 }
 public static string cL() {
  return aoj[282]??aok(282,13192,31);
 }
 public static string cl() {
  return aoj[283]??aok(283,13223,42);
 }
 public static string cM() {
  return aoj[284]??aok(284,13265,43);
 }
 public static string cm() {
  return aoj[285]??aok(285,13308,17);
 }
 public static string cN() {
  return aoj[286]??aok(286,13325,8);
 }
 public static string cn() {
  return aoj[287]??aok(287,13333,16);
 }
 public static string cO() {
  return aoj[288]??aok(288,13349,5);
 }
 public static string co() {
  return aoj[289]??aok(289,13354,10);
 }
 public static string cP() {
  return aoj[290]??aok(290,13364,87);
 }
 public static string cp() {
  return aoj[291]??aok(291,13451,32);
 }
 public static string cQ() {
  return aoj[292]??aok(292,13483,22);
 }
 public static string cq() {
  return aoj[293]??aok(293,13505,14);
 }
 public static string cR() {
  return aoj[294]??aok(294,13519,7);
 }
 public static string cr() {
  return aoj[295]??aok(295,13526,25);
 }
 public static string cS() {
  return aoj[296]??aok(296,13551,28);
 }
 public static string cs() {
  return aoj[297]??aok(297,13579,17);
 }
 public static string cT() {
  return aoj[298]??aok(298,13596,10);
 }
 public static string ct() {
  return aoj[299]??aok(299,13606,6);
 }
 public static string cU() {
  return aoj[300]??aok(300,13612,23);
 }
 public static string cu() {
  return aoj[301]??aok(301,13635,28);
 }
 public static string cV() {
  return aoj[302]??aok(302,13663,46);
 }
 public static string cv() {
  return aoj[303]??aok(303,13709,39);
 }
 public static string cW() {
  return aoj[304]??aok(304,13748,58);
 }
 public static string cw() {
  return aoj[305]??aok(305,13806,39);
 }
 public static string cX() {
  return aoj[306]??aok(306,13845,18);
 }
 public static string cx() {
  return aoj[307]??aok(307,13863,8);
 }
 public static string cY() {
  return aoj[308]??aok(308,13871,10);
 }
 public static string cy() {
  return aoj[309]??aok(309,13881,8);
 }
 public static string cZ() {
  return aoj[310]??aok(310,13889,53);
 }
 public static string cz() {
  return aoj[311]??aok(311,13942,11);
 }
 public static string DA() {
  return aoj[312]??aok(312,13953,7);
 }
 public static string Da() {
  return aoj[313]??aok(313,9731,7);
 }
 public static string DB() {
  return aoj[314]??aok(314,13960,8);
 }
 public static string Db() {
  return aoj[315]??aok(315,13968,34);
 }
 public static string DC() {
  return aoj[316]??aok(316,14002,44);
 }
 public static string Dc() {
  return aoj[317]??aok(317,14046,23);
 }
 public static string DD() {
  return aoj[318]??aok(318,14069,21);
 }
 public static string Dd() {
  return aoj[319]??aok(319,14090,13);
 }
 public static string DE() {
  return aoj[320]??aok(320,14103,38);
 }
 public static string De() {
  return aoj[321]??aok(321,14141,34);
 }
 public static string DF() {
  return aoj[322]??aok(322,14175,18);
 }
 public static string Df() {
  return aoj[323]??aok(323,14193,44);
 }
 public static string DG() {
  return aoj[324]??aok(324,14237,16);
 }
 public static string Dg() {
  return aoj[325]??aok(325,14253,8);
 }
 public static string DH() {
  return aoj[326]??aok(326,14261,2);
 }
 public static string Dh() {
  return aoj[327]??aok(327,14263,51);
 }
 public static string DI() {
  return aoj[328]??aok(328,14314,14);
 }
 public static string Di() {
  return aoj[329]??aok(329,14328,12);
 }
 public static string DJ() {
  return aoj[330]??aok(330,14340,34);
 }
 public static string Dj() {
  return aoj[331]??aok(331,14374,11);
 }
 public static string DK() {
  return aoj[332]??aok(332,14385,10);
 }
 public static string Dk() {
  return aoj[333]??aok(333,14395,22);
 }
 public static string DL() {
  return aoj[334]??aok(334,14417,67);
 }
 public static string Dl() {
  return aoj[335]??aok(335,0,0);
 }
 public static string DM() {
  return aoj[336]??aok(336,0,0);
 }
 public static string Dm() {
  return aoj[337]??aok(337,0,0);
 }
 public static string DN() {
  return aoj[338]??aok(338,0,0);
 }
 public static string Dn() {
  return aoj[339]??aok(339,0,0);
 }
 public static string DO() {
  return aoj[340]??aok(340,14484,48);
 }
 public static string Do() {
  return aoj[341]??aok(341,0,0);
 }
 public static string DP() {
  return aoj[342]??aok(342,0,0);
 }
 public static string Dp() {
  return aoj[343]??aok(343,3493,15);
 }
 public static string DQ() {
  return aoj[344]??aok(344,0,0);
 }
 public static string Dq() {
  return aoj[345]??aok(345,0,0);
 }
 public static string DR() {
  return aoj[346]??aok(346,0,0);
 }
 public static string Dr() {
  return aoj[347]??aok(347,14532,39);
 }
 public static string DS() {
  return aoj[348]??aok(348,14571,23);
 }
 public static string Ds() {
  return aoj[349]??aok(349,14594,32);
 }
 public static string DT() {
  return aoj[350]??aok(350,14626,20);
 }
 public static string Dt() {
  return aoj[351]??aok(351,14646,80);
 }
 public static string DU() {
  return aoj[352]??aok(352,14726,20);
 }
 public static string Du() {
  return aoj[353]??aok(353,14746,6);
 }
 public static string DV() {
  return aoj[354]??aok(354,14752,63);
 }
 public static string Dv() {
  return aoj[355]??aok(355,14815,7);
 }
 public static string DW() {
  return aoj[356]??aok(356,14822,33);
 }
 public static string Dw() {
  return aoj[357]??aok(357,0,0);
 }
 public static string DX() {
  return aoj[358]??aok(358,14855,22);
 }
 public static string Dx() {
  return aoj[359]??aok(359,14877,23);
 }
 public static string DY() {
  return aoj[360]??aok(360,14900,11);
 }
 public static string Dy() {
  return aoj[361]??aok(361,0,0);
 }
 public static string DZ() {
  return aoj[362]??aok(362,0,0);
 }
 public static string Dz() {
  return aoj[363]??aok(363,14911,25);
 }
 public static string dA() {
  return aoj[364]??aok(364,14936,10);
 }
 public static string da() {
  return aoj[365]??aok(365,14946,63);
 }
 public static string dC() {
  return aoj[368]??aok(368,15009,15);
 }
 public static string dc() {
  return aoj[369]??aok(369,15024,16);
 }
 public static string dD() {
  return aoj[370]??aok(370,15040,2);
 }
 public static string dd() {
  return aoj[371]??aok(371,15042,21);
 }
 public static string de() {
  return aoj[373]??aok(373,15063,11);
 }
 public static string dF() {
  return aoj[374]??aok(374,15074,10);
 }
 public static string df() {
  return aoj[375]??aok(375,15084,23);
 }
 public static string dG() {
  return aoj[376]??aok(376,15107,10);
 }
 public static string dg() {
  return aoj[377]??aok(377,15117,4);
 }
 public static string dH() {
  return aoj[378]??aok(378,15121,21);
 }
 public static string dh() {
  return aoj[379]??aok(379,15142,27);
 }
 public static string dI() {
  return aoj[380]??aok(380,15169,31);
 }
 public static string di() {
  return aoj[381]??aok(381,15200,13);
 }
 public static string dJ() {
  return aoj[382]??aok(382,15213,19);
 }
 public static string dj() {
  return aoj[383]??aok(383,15232,10);
 }
 public static string dK() {
  return aoj[384]??aok(384,15242,10);
 }
 public static string dk() {
  return aoj[385]??aok(385,15252,8);
 }
 public static string dL() {
  return aoj[386]??aok(386,15260,13);
 }
 public static string dl() {
  return aoj[387]??aok(387,15273,33);
 }
 public static string dM() {
  return aoj[388]??aok(388,15306,1);
 }
 public static string dm() {
  return aoj[389]??aok(389,15307,11);
 }
 public static string dN() {
  return aoj[390]??aok(390,15318,43);
 }
 public static string dn() {
  return aoj[391]??aok(391,15361,8);
 }
 public static string dO() {
  return aoj[392]??aok(392,15369,6);
 }
 public static string @do() {
  return aoj[393]??aok(393,15375,9);
 }
 public static string dP() {
  return aoj[394]??aok(394,15384,2);
 }
 public static string dz() {
  return aoj[415]??aok(415,18868,1);
 }
 public static string EH() {
  return aoj[430]??aok(430,3369,21);
 }
 public static string Eh() {
  return aoj[431]??aok(431,18240,78);
 }
 public static string Ei() {
  return aoj[433]??aok(433,18354,69);
 }
 public static string Ej() {
  return aoj[435]??aok(435,18514,27);
 }
 public static string EK() {
  return aoj[436]??aok(436,18541,56);
 }
 public static string Ek() {
  return aoj[437]??aok(437,3390,20);
 }
 public static string EL() {
  return aoj[438]??aok(438,18597,40);
 }
 public static string EN() {
  return aoj[442]??aok(442,1635,1);
 }
 public static string Eu() {
  return aoj[457]??aok(457,20886,3);
 }
 public static string ej() {
  return aoj[487]??aok(487,15386,5);
 }
 public static string eK() {
  return aoj[488]??aok(488,15391,19);
 }
 public static string eN() {
  return aoj[494]??aok(494,1630,5);
 }
 public static string Fe() {
  return aoj[529]??aok(529,15468,3);
 }
 public static string FF() {
  return aoj[530]??aok(530,15471,3);
 }
 public static string Fo() {
  return aoj[549]??aok(549,5134,18);
 }
 public static string Fr() {
  return aoj[555]??aok(555,1609,18);
 }
 public static string FS() {
  return aoj[556]??aok(556,1603,6);
 }
 public static string FU() {
  return aoj[560]??aok(560,1627,1);
 }
 public static string Fu() {
  return aoj[561]??aok(561,9586,1);
 }
 public static string FV() {
  return aoj[562]??aok(562,9749,6);
 }
 public static string Fv() {
  return aoj[563]??aok(563,10101,5);
 }
 public static string Fx() {
  return aoj[567]??aok(567,10076,25);
 }
 public static string FY() {
  return aoj[568]??aok(568,9755,7);
 }
 public static string Fy() {
  return aoj[569]??aok(569,9580,6);
 }
 public static string FZ() {
  return aoj[570]??aok(570,1628,2);
 }
 public static string Fz() {
  return aoj[571]??aok(571,10106,6);
 }
 public static string fa() {
  return aoj[573]??aok(573,10112,39);
 }
 public static string fB() {
  return aoj[574]??aok(574,10151,33);
 }
 public static string fC() {
  return aoj[576]??aok(576,10214,5);
 }
 public static string ff() {
  return aoj[583]??aok(583,10219,36);
 }
 public static string fG() {
  return aoj[584]??aok(584,10255,42);
 }
 public static string fI() {
  return aoj[588]??aok(588,10536,4);
 }
 public static string fm() {
  return aoj[597]??aok(597,8515,12);
 }
 public static string fN() {
  return aoj[598]??aok(598,3410,42);
 }
 public static string fn() {
  return aoj[599]??aok(599,8527,26);
 }
 public static string fO() {
  return aoj[600]??aok(600,3452,19);
 }
 public static string fo() {
  return aoj[601]??aok(601,8553,27);
 }
 public static string fP() {
  return aoj[602]??aok(602,8580,20);
 }
 public static string fp() {
  return aoj[603]??aok(603,8600,45);
 }
 public static string fQ() {
  return aoj[604]??aok(604,8645,42);
 }
 public static string fq() {
  return aoj[605]??aok(605,3471,22);
 }
 public static string fR() {
  return aoj[606]??aok(606,8687,17);
 }
 public static string fr() {
  return aoj[607]??aok(607,8704,26);
 }
 public static string fS() {
  return aoj[608]??aok(608,8730,37);
 }
 public static string fs() {
  return aoj[609]??aok(609,8767,42);
 }
 public static string fT() {
  return aoj[610]??aok(610,8809,29);
 }
 public static string ft() {
  return aoj[611]??aok(611,8838,23);
 }
 public static string fU() {
  return aoj[612]??aok(612,8861,31);
 }
 public static string fu() {
  return aoj[613]??aok(613,8892,23);
 }
 public static string fV() {
  return aoj[614]??aok(614,8915,34);
 }
 public static string fv() {
  return aoj[615]??aok(615,8949,26);
 }
 public static string fW() {
  return aoj[616]??aok(616,8975,37);
 }
 public static string fw() {
  return aoj[617]??aok(617,9012,27);
 }
 public static string fX() {
  return aoj[618]??aok(618,9039,15);
 }
 public static string fx() {
  return aoj[619]??aok(619,9054,18);
 }
 public static string fY() {
  return aoj[620]??aok(620,9072,21);
 }
 public static string fy() {
  return aoj[621]??aok(621,9093,21);
 }
 public static string fZ() {
  return aoj[622]??aok(622,9132,11);
 }
 public static string fz() {
  return aoj[623]??aok(623,9143,23);
 }
 public static string GA() {
  return aoj[624]??aok(624,9166,16);
 }
 public static string Ga() {
  return aoj[625]??aok(625,9182,31);
 }
 public static string GB() {
  return aoj[626]??aok(626,9213,34);
 }
 public static string Gb() {
  return aoj[627]??aok(627,9247,37);
 }
 public static string GC() {
  return aoj[628]??aok(628,9284,22);
 }
 public static string Gc() {
  return aoj[629]??aok(629,9306,5);
 }
 public static string GD() {
  return aoj[630]??aok(630,9311,1);
 }
 public static string Gd() {
  return aoj[631]??aok(631,9312,14);
 }
 public static string GE() {
  return aoj[632]??aok(632,9326,29);
 }
 public static string Ge() {
  return aoj[633]??aok(633,9355,49);
 }
 public static string GF() {
  return aoj[634]??aok(634,9404,62);
 }
 public static string Gf() {
  return aoj[635]??aok(635,9466,23);
 }
 public static string GG() {
  return aoj[636]??aok(636,9489,29);
 }
 public static string Gg() {
  return aoj[637]??aok(637,9518,15);
 }
 public static string GH() {
  return aoj[638]??aok(638,9533,20);
 }
 public static string Gh() {
  return aoj[639]??aok(639,10328,7);
 }
 public static string GI() {
  return aoj[640]??aok(640,10335,6);
 }
 public static string Gi() {
  return aoj[641]??aok(641,10341,4);
 }
 public static string GJ() {
  return aoj[642]??aok(642,10345,4);
 }
 public static string Gj() {
  return aoj[643]??aok(643,9569,11);
 }
 public static string GK() {
  return aoj[644]??aok(644,10297,20);
 }
 public static string Gk() {
  return aoj[645]??aok(645,10349,56);
 }
 public static string GL() {
  return aoj[646]??aok(646,10405,56);
 }
 public static string Gl() {
  return aoj[647]??aok(647,10317,5);
 }
 public static string GM() {
  return aoj[648]??aok(648,9587,30);
 }
 public static string Gm() {
  return aoj[649]??aok(649,9617,24);
 }
 public static string GN() {
  return aoj[650]??aok(650,10322,6);
 }
 public static string Gn() {
  return aoj[651]??aok(651,9641,30);
 }
 public static string GO() {
  return aoj[652]??aok(652,9671,38);
 }
 public static string Go() {
  return aoj[653]??aok(653,10461,12);
 }
 public static string GP() {
  return aoj[654]??aok(654,10477,5);
 }
 public static string Gp() {
  return aoj[655]??aok(655,10482,4);
 }
 public static string GQ() {
  return aoj[656]??aok(656,10486,6);
 }
 public static string Gq() {
  return aoj[657]??aok(657,10473,4);
 }
 public static string GR() {
  return aoj[658]??aok(658,10492,44);
 }
 public static string gb() {
  return aoj[679]??aok(679,15474,5);
 }
 public static string gC() {
  return aoj[680]??aok(680,9738,5);
 }
 public static string Hd() {
  return aoj[735]??aok(735,3896,11);
 }
 public static string He() {
  return aoj[737]??aok(737,3907,11);
 }
 public static string HL() {
  return aoj[750]??aok(750,4389,27);
 }
 public static string HM() {
  return aoj[752]??aok(752,4764,15);
 }
 public static string Hm() {
  return aoj[753]??aok(753,4779,45);
 }
 public static string Ho() {
  return aoj[757]??aok(757,7828,1);
 }
 public static string Hq() {
  return aoj[761]??aok(761,3918,13);
 }
 public static string HR() {
  return aoj[762]??aok(762,3931,12);
 }
 public static string Hr() {
  return aoj[763]??aok(763,3943,12);
 }
 public static string HS() {
  return aoj[764]??aok(764,3955,13);
 }
 public static string Hs() {
  return aoj[765]??aok(765,3968,20);
 }
 public static string HT() {
  return aoj[766]??aok(766,3988,47);
 }
 public static string Ht() {
  return aoj[767]??aok(767,4035,8);
 }
 public static string HU() {
  return aoj[768]??aok(768,4043,16);
 }
 public static string Hu() {
  return aoj[769]??aok(769,4059,15);
 }
 public static string HV() {
  return aoj[770]??aok(770,3884,12);
 }
 public static string Hv() {
  return aoj[771]??aok(771,1662,84);
 }
 public static string HW() {
  return aoj[772]??aok(772,1639,7);
 }
 public static string Hw() {
  return aoj[773]??aok(773,1646,16);
 }
 public static string Hy() {
  return aoj[777]??aok(777,1746,21);
 }
 public static string hB() {
  return aoj[782]??aok(782,1767,45);
 }
 public static string hI() {
  return aoj[796]??aok(796,1812,7);
 }
 public static string hi() {
  return aoj[797]??aok(797,1819,6);
 }
 public static string hL() {
  return aoj[802]??aok(802,1825,25);
 }
 public static string hl() {
  return aoj[803]??aok(803,1850,17);
 }
 public static string hn() {
  return aoj[807]??aok(807,1867,12);
 }
 public static string hQ() {
  return aoj[812]??aok(812,1879,50);
 }
 public static string hq() {
  return aoj[813]??aok(813,1929,9);
 }
 public static string hR() {
  return aoj[814]??aok(814,1938,19);
 }
 public static string hr() {
  return aoj[815]??aok(815,1957,23);
 }
 public static string hS() {
  return aoj[816]??aok(816,1980,27);
 }
 public static string hs() {
  return aoj[817]??aok(817,2007,9);
 }
 public static string hT() {
  return aoj[818]??aok(818,2016,18);
 }
 public static string ht() {
  return aoj[819]??aok(819,2034,19);
 }
 public static string hU() {
  return aoj[820]??aok(820,2053,13);
 }
 public static string hu() {
  return aoj[821]??aok(821,2066,24);
 }
 public static string hV() {
  return aoj[822]??aok(822,2090,33);
 }
 public static string hv() {
  return aoj[823]??aok(823,2123,34);
 }
 public static string hW() {
  return aoj[824]??aok(824,2157,44);
 }
 public static string hw() {
  return aoj[825]??aok(825,2201,24);
 }
 public static string hX() {
  return aoj[826]??aok(826,2225,9);
 }
 public static string hx() {
  return aoj[827]??aok(827,2234,18);
 }
 public static string hY() {
  return aoj[828]??aok(828,2252,19);
 }
 public static string hy() {
  return aoj[829]??aok(829,2271,14);
 }
 public static string hZ() {
  return aoj[830]??aok(830,2285,20);
 }
 public static string hz() {
  return aoj[831]??aok(831,2305,13);
 }
 public static string IA() {
  return aoj[832]??aok(832,2318,54);
 }
 public static string Ia() {
  return aoj[833]??aok(833,2372,9);
 }
 public static string IB() {
  return aoj[834]??aok(834,2381,10);
 }
 public static string Ib() {
  return aoj[835]??aok(835,2391,21);
 }
 public static string IC() {
  return aoj[836]??aok(836,2412,12);
 }
 public static string Ic() {
  return aoj[837]??aok(837,2424,12);
 }
 public static string ID() {
  return aoj[838]??aok(838,2436,12);
 }
 public static string Id() {
  return aoj[839]??aok(839,2448,12);
 }
 public static string IE() {
  return aoj[840]??aok(840,2460,12);
 }
 public static string Ie() {
  return aoj[841]??aok(841,2472,18);
 }
 public static string IF() {
  return aoj[842]??aok(842,2490,16);
 }
 public static string Is() {
  return aoj[869]??aok(869,4286,13);
 }
 public static string IT() {
  return aoj[870]??aok(870,5405,59);
 }
 public static string It() {
  return aoj[871]??aok(871,5464,35);
 }
 public static string IU() {
  return aoj[872]??aok(872,5499,17);
 }
 public static string Iu() {
  return aoj[873]??aok(873,5516,27);
 }
 public static string IV() {
  return aoj[874]??aok(874,5543,23);
 }
 public static string Iv() {
  return aoj[875]??aok(875,5566,21);
 }
 public static string IW() {
  return aoj[876]??aok(876,5587,90);
 }
 public static string Iw() {
  return aoj[877]??aok(877,5677,23);
 }
 public static string IX() {
  return aoj[878]??aok(878,5700,33);
 }
 public static string Ix() {
  return aoj[879]??aok(879,4336,36);
 }
 public static string IY() {
  return aoj[880]??aok(880,4372,17);
 }
 public static string Iy() {
  return aoj[881]??aok(881,4416,18);
 }
 public static string IZ() {
  return aoj[882]??aok(882,4434,25);
 }
 public static string Iz() {
  return aoj[883]??aok(883,4459,40);
 }
 public static string iA() {
  return aoj[884]??aok(884,4516,18);
 }
 public static string ia() {
  return aoj[885]??aok(885,4534,31);
 }
 public static string iB() {
  return aoj[886]??aok(886,4565,35);
 }
 public static string ib() {
  return aoj[887]??aok(887,4600,34);
 }
 public static string iC() {
  return aoj[888]??aok(888,4634,29);
 }
 public static string ic() {
  return aoj[889]??aok(889,4684,21);
 }
 public static string iD() {
  return aoj[890]??aok(890,4705,25);
 }
 public static string id() {
  return aoj[891]??aok(891,4889,16);
 }
 public static string iE() {
  return aoj[892]??aok(892,4905,35);
 }
 public static string ie() {
  return aoj[893]??aok(893,4962,23);
 }
 public static string iF() {
  return aoj[894]??aok(894,5064,43);
 }
 public static string @if() {
  return aoj[895]??aok(895,5107,27);
 }
 public static string iG() {
  return aoj[896]??aok(896,5152,23);
 }
 public static string ig() {
  return aoj[897]??aok(897,5175,27);
 }
 public static string iH() {
  return aoj[898]??aok(898,5202,32);
 }
 public static string ih() {
  return aoj[899]??aok(899,5234,38);
 }
 public static string iI() {
  return aoj[900]??aok(900,5272,37);
 }
 public static string ii() {
  return aoj[901]??aok(901,5309,23);
 }
 public static string iJ() {
  return aoj[902]??aok(902,5332,16);
 }
 public static string ij() {
  return aoj[903]??aok(903,5348,35);
 }
 public static string iK() {
  return aoj[904]??aok(904,5383,22);
 }
 public static string ik() {
  return aoj[905]??aok(905,4274,12);
 }
 public static string iL() {
  return aoj[906]??aok(906,4299,37);
 }
 public static string il() {
  return aoj[907]??aok(907,4499,17);
 }
 public static string iM() {
  return aoj[908]??aok(908,4663,21);
 }
 public static string im() {
  return aoj[909]??aok(909,4730,18);
 }
 public static string iN() {
  return aoj[910]??aok(910,4824,27);
 }
 public static string @in() {
  return aoj[911]??aok(911,4851,22);
 }
 public static string iO() {
  return aoj[912]??aok(912,4873,16);
 }
 public static string io() {
  return aoj[913]??aok(913,4940,22);
 }
 public static string iP() {
  return aoj[914]??aok(914,4985,41);
 }
 public static string ip() {
  return aoj[915]??aok(915,5026,38);
 }
 public static string iv() {
  return aoj[927]??aok(927,6486,16);
 }
 public static string iw() {
  return aoj[929]??aok(929,5733,12);
 }
 public static string JA() {
  return aoj[936]??aok(936,3508,16);
 }
 public static string Jd() {
  return aoj[943]??aok(943,2506,12);
 }
 public static string Je() {
  return aoj[945]??aok(945,8391,22);
 }
 public static string JF() {
  return aoj[946]??aok(946,8361,15);
 }
 public static string Jf() {
  return aoj[947]??aok(947,8376,15);
 }
 public static string JG() {
  return aoj[948]??aok(948,8413,58);
 }
 public static string Jg() {
  return aoj[949]??aok(949,8471,24);
 }
 public static string JH() {
  return aoj[950]??aok(950,5745,25);
 }
 public static string Jh() {
  return aoj[951]??aok(951,5770,31);
 }
 public static string JI() {
  return aoj[952]??aok(952,5801,28);
 }
 public static string Ji() {
  return aoj[953]??aok(953,5829,45);
 }
 public static string JJ() {
  return aoj[954]??aok(954,5874,36);
 }
 public static string Jj() {
  return aoj[955]??aok(955,5910,23);
 }
 public static string JK() {
  return aoj[956]??aok(956,5933,35);
 }
 public static string Jk() {
  return aoj[957]??aok(957,5968,88);
 }
 public static string JL() {
  return aoj[958]??aok(958,6056,44);
 }
 public static string Jl() {
  return aoj[959]??aok(959,6100,54);
 }
 public static string JM() {
  return aoj[960]??aok(960,6154,55);
 }
 public static string Jm() {
  return aoj[961]??aok(961,6209,31);
 }
 public static string JN() {
  return aoj[962]??aok(962,6240,20);
 }
 public static string Jn() {
  return aoj[963]??aok(963,6260,43);
 }
 public static string JO() {
  return aoj[964]??aok(964,6303,5);
 }
 public static string Jo() {
  return aoj[965]??aok(965,6308,9);
 }
 public static string JP() {
  return aoj[966]??aok(966,6317,2);
 }
 public static string Jp() {
  return aoj[967]??aok(967,6417,69);
 }
 public static string JQ() {
  return aoj[968]??aok(968,9868,23);
 }
 public static string Jq() {
  return aoj[969]??aok(969,9891,60);
 }
 public static string JR() {
  return aoj[970]??aok(970,9951,60);
 }
 public static string Jr() {
  return aoj[971]??aok(971,10011,39);
 }
 public static string JS() {
  return aoj[972]??aok(972,10050,26);
 }
 public static string Js() {
  return aoj[973]??aok(973,10184,15);
 }
 public static string JT() {
  return aoj[974]??aok(974,10199,15);
 }
 public static string KA() {
  return aoj[1040]??aok(1040,2518,27);
 }
 public static string kc() {
  return aoj[1097]??aok(1097,20889,1);
 }
 public static string kG() {
  return aoj[1104]??aok(1104,6502,10);
 }
 public static string kg() {
  return aoj[1105]??aok(1105,6512,3);
 }
 public static string kH() {
  return aoj[1106]??aok(1106,6515,2);
 }
 public static string kh() {
  return aoj[1107]??aok(1107,6517,35);
 }
 public static string kI() {
  return aoj[1108]??aok(1108,6552,22);
 }
 public static string ki() {
  return aoj[1109]??aok(1109,6574,14);
 }
 public static string kJ() {
  return aoj[1110]??aok(1110,6588,26);
 }
 public static string kj() {
  return aoj[1111]??aok(1111,6614,25);
 }
 public static string kK() {
  return aoj[1112]??aok(1112,6639,16);
 }
 public static string kk() {
  return aoj[1113]??aok(1113,6655,25);
 }
 public static string kL() {
  return aoj[1114]??aok(1114,6680,20);
 }
 public static string kl() {
  return aoj[1115]??aok(1115,6700,29);
 }
 public static string kM() {
  return aoj[1116]??aok(1116,6729,118);
 }
 public static string km() {
  return aoj[1117]??aok(1117,6847,25);
 }
 public static string kN() {
  return aoj[1118]??aok(1118,6872,28);
 }
 public static string kn() {
  return aoj[1119]??aok(1119,6900,33);
 }
 public static string kO() {
  return aoj[1120]??aok(1120,6933,9);
 }
 public static string ko() {
  return aoj[1121]??aok(1121,6942,55);
 }
 public static string kP() {
  return aoj[1122]??aok(1122,6997,39);
 }
 public static string kp() {
  return aoj[1123]??aok(1123,7036,41);
 }
 public static string kQ() {
  return aoj[1124]??aok(1124,7077,21);
 }
 public static string kq() {
  return aoj[1125]??aok(1125,7098,10);
 }
 public static string kR() {
  return aoj[1126]??aok(1126,7108,15);
 }
 public static string kr() {
  return aoj[1127]??aok(1127,7123,47);
 }
 public static string kS() {
  return aoj[1128]??aok(1128,7170,33);
 }
 public static string ks() {
  return aoj[1129]??aok(1129,7203,28);
 }
 public static string kT() {
  return aoj[1130]??aok(1130,7231,10);
 }
 public static string kt() {
  return aoj[1131]??aok(1131,7241,25);
 }
 public static string kU() {
  return aoj[1132]??aok(1132,7266,12);
 }
 public static string ku() {
  return aoj[1133]??aok(1133,7278,27);
 }
 public static string kV() {
  return aoj[1134]??aok(1134,7305,55);
 }
 public static string kv() {
  return aoj[1135]??aok(1135,7360,13);
 }
 public static string kW() {
  return aoj[1136]??aok(1136,7373,2);
 }
 public static string kw() {
  return aoj[1137]??aok(1137,7375,2);
 }
 public static string kX() {
  return aoj[1138]??aok(1138,7377,7);
 }
 public static string kx() {
  return aoj[1139]??aok(1139,7384,10);
 }
 public static string kY() {
  return aoj[1140]??aok(1140,7394,2);
 }
 public static string ky() {
  return aoj[1141]??aok(1141,7396,1);
 }
 public static string kZ() {
  return aoj[1142]??aok(1142,7397,9);
 }
 public static string kz() {
  return aoj[1143]??aok(1143,7406,5);
 }
 public static string LA() {
  return aoj[1144]??aok(1144,7411,11);
 }
 public static string La() {
  return aoj[1145]??aok(1145,7422,8);
 }
 public static string LB() {
  return aoj[1146]??aok(1146,7430,27);
 }
 public static string Lb() {
  return aoj[1147]??aok(1147,7457,10);
 }
 public static string LC() {
  return aoj[1148]??aok(1148,7467,2);
 }
 public static string Lc() {
  return aoj[1149]??aok(1149,7469,9);
 }
 public static string LD() {
  return aoj[1150]??aok(1150,7478,13);
 }
 public static string Ld() {
  return aoj[1151]??aok(1151,7491,7);
 }
 public static string LE() {
  return aoj[1152]??aok(1152,7498,13);
 }
 public static string Le() {
  return aoj[1153]??aok(1153,7511,6);
 }
 public static string LF() {
  return aoj[1154]??aok(1154,7517,6);
 }
 public static string Lf() {
  return aoj[1155]??aok(1155,7523,11);
 }
 public static string LG() {
  return aoj[1156]??aok(1156,7534,18);
 }
 public static string Lg() {
  return aoj[1157]??aok(1157,7552,19);
 }
 public static string LH() {
  return aoj[1158]??aok(1158,7571,21);
 }
 public static string Lh() {
  return aoj[1159]??aok(1159,7592,7);
 }
 public static string LI() {
  return aoj[1160]??aok(1160,7599,4);
 }
 public static string Li() {
  return aoj[1161]??aok(1161,7603,27);
 }
 public static string LJ() {
  return aoj[1162]??aok(1162,7630,27);
 }
 public static string Lj() {
  return aoj[1163]??aok(1163,7657,15);
 }
 public static string LK() {
  return aoj[1164]??aok(1164,7672,13);
 }
 public static string Lk() {
  return aoj[1165]??aok(1165,7685,2);
 }
 public static string LL() {
  return aoj[1166]??aok(1166,7687,26);
 }
 public static string Ll() {
  return aoj[1167]??aok(1167,7713,2);
 }
 public static string LM() {
  return aoj[1168]??aok(1168,7715,3);
 }
 public static string Lm() {
  return aoj[1169]??aok(1169,7718,13);
 }
 public static string LN() {
  return aoj[1170]??aok(1170,7731,10);
 }
 public static string Ln() {
  return aoj[1171]??aok(1171,7741,28);
 }
 public static string LO() {
  return aoj[1172]??aok(1172,7769,29);
 }
 public static string Lo() {
  return aoj[1173]??aok(1173,7798,30);
 }
 public static string LP() {
  return aoj[1174]??aok(1174,7830,1);
 }
 public static string Lp() {
  return aoj[1175]??aok(1175,7829,1);
 }
 public static string LQ() {
  return aoj[1176]??aok(1176,7831,17);
 }
 public static string Lq() {
  return aoj[1177]??aok(1177,7848,10);
 }
 public static string LR() {
  return aoj[1178]??aok(1178,7858,4);
 }
 public static string Lr() {
  return aoj[1179]??aok(1179,7862,22);
 }
 public static string LS() {
  return aoj[1180]??aok(1180,7884,21);
 }
 public static string Ls() {
  return aoj[1181]??aok(1181,7905,24);
 }
 public static string LT() {
  return aoj[1182]??aok(1182,7929,27);
 }
 public static string Lt() {
  return aoj[1183]??aok(1183,7956,29);
 }
 public static string LU() {
  return aoj[1184]??aok(1184,7985,27);
 }
 public static string Lu() {
  return aoj[1185]??aok(1185,8012,24);
 }
 public static string LV() {
  return aoj[1186]??aok(1186,8036,31);
 }
 public static string Lv() {
  return aoj[1187]??aok(1187,8067,24);
 }
 public static string LW() {
  return aoj[1188]??aok(1188,8091,24);
 }
 public static string Lw() {
  return aoj[1189]??aok(1189,8115,21);
 }
 public static string LX() {
  return aoj[1190]??aok(1190,8136,27);
 }
 public static string Lx() {
  return aoj[1191]??aok(1191,8163,28);
 }
 public static string LY() {
  return aoj[1192]??aok(1192,3524,15);
 }
 public static string Ly() {
  return aoj[1193]??aok(1193,3539,8);
 }
 public static string LZ() {
  return aoj[1194]??aok(1194,3547,8);
 }
 public static string Lz() {
  return aoj[1195]??aok(1195,3555,23);
 }
 public static string lA() {
  return aoj[1196]??aok(1196,3578,52);
 }
 public static string la() {
  return aoj[1197]??aok(1197,3630,50);
 }
 public static string lB() {
  return aoj[1198]??aok(1198,3680,93);
 }
 public static string lb() {
  return aoj[1199]??aok(1199,2545,7);
 }
 public static string lC() {
  return aoj[1200]??aok(1200,3773,56);
 }
 public static string lc() {
  return aoj[1201]??aok(1201,3829,28);
 }
 public static string lD() {
  return aoj[1202]??aok(1202,3857,27);
 }
 public static string ld() {
  return aoj[1203]??aok(1203,2552,7);
 }
 public static string lE() {
  return aoj[1204]??aok(1204,2559,20);
 }
 public static string le() {
  return aoj[1205]??aok(1205,2579,10);
 }
 public static string lF() {
  return aoj[1206]??aok(1206,2589,6);
 }
 public static string lf() {
  return aoj[1207]??aok(1207,2595,6);
 }
 public static string lG() {
  return aoj[1208]??aok(1208,2601,6);
 }
 public static string lg() {
  return aoj[1209]??aok(1209,2607,13);
 }
 public static string lH() {
  return aoj[1210]??aok(1210,2620,12);
 }
 public static string lh() {
  return aoj[1211]??aok(1211,2632,23);
 }
 public static string lI() {
  return aoj[1212]??aok(1212,2655,7);
 }
 public static string li() {
  return aoj[1213]??aok(1213,2662,7);
 }
 public static string lJ() {
  return aoj[1214]??aok(1214,2669,7);
 }
 public static string lj() {
  return aoj[1215]??aok(1215,2676,13);
 }
 public static string lK() {
  return aoj[1216]??aok(1216,2689,44);
 }
 public static string lk() {
  return aoj[1217]??aok(1217,2733,10);
 }
 public static string lL() {
  return aoj[1218]??aok(1218,2743,3);
 }
 public static string ll() {
  return aoj[1219]??aok(1219,2746,5);
 }
 public static string lM() {
  return aoj[1220]??aok(1220,2751,7);
 }
 public static string lm() {
  return aoj[1221]??aok(1221,2758,4);
 }
 public static string lN() {
  return aoj[1222]??aok(1222,2762,3);
 }
 public static string ln() {
  return aoj[1223]??aok(1223,2765,5);
 }
 public static string lO() {
  return aoj[1224]??aok(1224,2770,4);
 }
 public static string lo() {
  return aoj[1225]??aok(1225,2774,8);
 }
 public static string lP() {
  return aoj[1226]??aok(1226,2782,15);
 }
 public static string lp() {
  return aoj[1227]??aok(1227,2797,21);
 }
 public static string lQ() {
  return aoj[1228]??aok(1228,2818,19);
 }
 public static string lq() {
  return aoj[1229]??aok(1229,2837,55);
 }
 public static string lR() {
  return aoj[1230]??aok(1230,2892,23);
 }
 public static string lr() {
  return aoj[1231]??aok(1231,2915,35);
 }
 public static string lS() {
  return aoj[1232]??aok(1232,2950,17);
 }
 public static string ls() {
  return aoj[1233]??aok(1233,2967,1);
 }
 public static string lT() {
  return aoj[1234]??aok(1234,2968,12);
 }
 public static string lt() {
  return aoj[1235]??aok(1235,2980,31);
 }
 public static string lU() {
  return aoj[1236]??aok(1236,3011,26);
 }
 public static string lu() {
  return aoj[1237]??aok(1237,3037,16);
 }
 public static string lV() {
  return aoj[1238]??aok(1238,3053,11);
 }
 public static string lv() {
  return aoj[1239]??aok(1239,3064,20);
 }
 public static string lW() {
  return aoj[1240]??aok(1240,3084,49);
 }
 public static string lw() {
  return aoj[1241]??aok(1241,3133,18);
 }
 public static string lX() {
  return aoj[1242]??aok(1242,3151,13);
 }
 public static string lx() {
  return aoj[1243]??aok(1243,3164,23);
 }
 public static string lY() {
  return aoj[1244]??aok(1244,3187,18);
 }
 public static string ly() {
  return aoj[1245]??aok(1245,3205,5);
 }
 public static string lZ() {
  return aoj[1246]??aok(1246,3210,21);
 }
 public static string lz() {
  return aoj[1247]??aok(1247,3231,23);
 }
 public static string MA() {
  return aoj[1248]??aok(1248,3254,28);
 }
 public static string Ma() {
  return aoj[1249]??aok(1249,3282,27);
 }
 public static string MB() {
  return aoj[1250]??aok(1250,3309,29);
 }
 public static string Mb() {
  return aoj[1251]??aok(1251,9709,22);
 }
 public static string MC() {
  return aoj[1252]??aok(1252,9762,53);
 }
 public static string Mc() {
  return aoj[1253]??aok(1253,9815,53);
 }
 public static string MD() {
  return aoj[1254]??aok(1254,9743,6);
 }
 public static string Md() {
  return aoj[1255]??aok(1255,15479,19);
 }
 public static string MU() {
  return aoj[1288]??aok(1288,15498,9);
 }
 public static string Mu() {
  return aoj[1289]??aok(1289,15507,14);
 }
 public static string MW() {
  return aoj[1292]??aok(1292,17824,9);
 }
 public static string Mw() {
  return aoj[1293]??aok(1293,17833,13);
 }
 public static string mI() {
  return aoj[1316]??aok(1316,15521,17);
 }
 public static string mM() {
  return aoj[1324]??aok(1324,15538,46);
 }
 public static string mO() {
  return aoj[1328]??aok(1328,15584,30);
 }
 public static string mo() {
  return aoj[1329]??aok(1329,15614,59);
 }
 public static string mP() {
  return aoj[1330]??aok(1330,15673,48);
 }
 public static string mp() {
  return aoj[1331]??aok(1331,15721,16);
 }
 public static string mQ() {
  return aoj[1332]??aok(1332,15737,16);
 }
 public static string mq() {
  return aoj[1333]??aok(1333,15753,92);
 }
 public static string mR() {
  return aoj[1334]??aok(1334,15845,26);
 }
 public static string mr() {
  return aoj[1335]??aok(1335,15871,31);
 }
 public static string mS() {
  return aoj[1336]??aok(1336,15902,42);
 }
 public static string ms() {
  return aoj[1337]??aok(1337,15944,24);
 }
 public static string mT() {
  return aoj[1338]??aok(1338,15968,49);
 }
 public static string mt() {
  return aoj[1339]??aok(1339,16017,39);
 }
 public static string mU() {
  return aoj[1340]??aok(1340,16056,79);
 }
 public static string mu() {
  return aoj[1341]??aok(1341,16135,42);
 }
 public static string mV() {
  return aoj[1342]??aok(1342,16177,12);
 }
 public static string mv() {
  return aoj[1343]??aok(1343,16189,83);
 }
 public static string mW() {
  return aoj[1344]??aok(1344,16272,20);
 }
 public static string mw() {
  return aoj[1345]??aok(1345,16292,20);
 }
 public static string mX() {
  return aoj[1346]??aok(1346,41,12);
 }
 public static string mx() {
  return aoj[1347]??aok(1347,53,49);
 }
 public static string mY() {
  return aoj[1348]??aok(1348,102,15);
 }
 public static string my() {
  return aoj[1349]??aok(1349,16312,25);
 }
 public static string mZ() {
  return aoj[1350]??aok(1350,16337,25);
 }
 public static string mz() {
  return aoj[1351]??aok(1351,16362,3);
 }
 public static string NA() {
  return aoj[1352]??aok(1352,117,12);
 }
 public static string Na() {
  return aoj[1353]??aok(1353,16365,42);
 }
 public static string NB() {
  return aoj[1354]??aok(1354,16407,3);
 }
 public static string Nb() {
  return aoj[1355]??aok(1355,129,12);
 }
 public static string NC() {
  return aoj[1356]??aok(1356,16410,29);
 }
 public static string Nc() {
  return aoj[1357]??aok(1357,141,12);
 }
 public static string ND() {
  return aoj[1358]??aok(1358,16439,26);
 }
 public static string Nd() {
  return aoj[1359]??aok(1359,16465,3);
 }
 public static string NE() {
  return aoj[1360]??aok(1360,153,12);
 }
 public static string Ne() {
  return aoj[1361]??aok(1361,16468,34);
 }
 public static string NF() {
  return aoj[1362]??aok(1362,165,11);
 }
 public static string Nf() {
  return aoj[1363]??aok(1363,16502,23);
 }
 public static string NG() {
  return aoj[1364]??aok(1364,16525,3);
 }
 public static string Ng() {
  return aoj[1365]??aok(1365,176,12);
 }
 public static string NH() {
  return aoj[1366]??aok(1366,16528,26);
 }
 public static string Nh() {
  return aoj[1367]??aok(1367,16554,3);
 }
 public static string NI() {
  return aoj[1368]??aok(1368,188,12);
 }
 public static string Ni() {
  return aoj[1369]??aok(1369,16557,30);
 }
 public static string NJ() {
  return aoj[1370]??aok(1370,16587,3);
 }
 public static string Nj() {
  return aoj[1371]??aok(1371,16590,30);
 }
 public static string NK() {
  return aoj[1372]??aok(1372,16620,3);
 }
 public static string Nk() {
  return aoj[1373]??aok(1373,16623,3);
 }
 public static string NL() {
  return aoj[1374]??aok(1374,16626,19);
 }
 public static string Nl() {
  return aoj[1375]??aok(1375,16645,16);
 }
 public static string NM() {
  return aoj[1376]??aok(1376,16661,3);
 }
 public static string Nm() {
  return aoj[1377]??aok(1377,16664,18);
 }
 public static string NN() {
  return aoj[1378]??aok(1378,16682,47);
 }
 public static string Nn() {
  return aoj[1379]??aok(1379,16729,4);
 }
 public static string NO() {
  return aoj[1380]??aok(1380,16733,27);
 }
 public static string No() {
  return aoj[1381]??aok(1381,16760,24);
 }
 public static string NP() {
  return aoj[1382]??aok(1382,16784,22);
 }
 public static string Np() {
  return aoj[1383]??aok(1383,16806,25);
 }
 public static string NQ() {
  return aoj[1384]??aok(1384,16831,30);
 }
 public static string Nq() {
  return aoj[1385]??aok(1385,16861,22);
 }
 public static string NR() {
  return aoj[1386]??aok(1386,16883,23);
 }
 public static string Nr() {
  return aoj[1387]??aok(1387,16906,28);
 }
 public static string NS() {
  return aoj[1388]??aok(1388,16934,23);
 }
 public static string Ns() {
  return aoj[1389]??aok(1389,16957,29);
 }
 public static string NT() {
  return aoj[1390]??aok(1390,16986,22);
 }
 public static string Nt() {
  return aoj[1391]??aok(1391,17008,28);
 }
 public static string NU() {
  return aoj[1392]??aok(1392,17036,14);
 }
 public static string Nu() {
  return aoj[1393]??aok(1393,200,63);
 }
 public static string NV() {
  return aoj[1394]??aok(1394,263,15);
 }
 public static string Nv() {
  return aoj[1395]??aok(1395,278,30);
 }
 public static string NW() {
  return aoj[1396]??aok(1396,308,10);
 }
 public static string Nw() {
  return aoj[1397]??aok(1397,318,52);
 }
 public static string NX() {
  return aoj[1398]??aok(1398,370,44);
 }
 public static string Nx() {
  return aoj[1399]??aok(1399,414,23);
 }
 public static string NY() {
  return aoj[1400]??aok(1400,437,30);
 }
 public static string Ny() {
  return aoj[1401]??aok(1401,467,31);
 }
 public static string NZ() {
  return aoj[1402]??aok(1402,498,54);
 }
 public static string Nz() {
  return aoj[1403]??aok(1403,552,18);
 }
 public static string nA() {
  return aoj[1404]??aok(1404,570,15);
 }
 public static string na() {
  return aoj[1405]??aok(1405,585,15);
 }
 public static string nB() {
  return aoj[1406]??aok(1406,17050,18);
 }
 public static string nb() {
  return aoj[1407]??aok(1407,17068,6);
 }
 public static string nC() {
  return aoj[1408]??aok(1408,17074,26);
 }
 public static string nc() {
  return aoj[1409]??aok(1409,17100,9);
 }
 public static string nD() {
  return aoj[1410]??aok(1410,17109,9);
 }
 public static string nd() {
  return aoj[1411]??aok(1411,17118,8);
 }
 public static string nE() {
  return aoj[1412]??aok(1412,17126,4);
 }
 public static string ne() {
  return aoj[1413]??aok(1413,17130,8);
 }
 public static string nF() {
  return aoj[1414]??aok(1414,17138,47);
 }
 public static string nf() {
  return aoj[1415]??aok(1415,17185,21);
 }
 public static string nG() {
  return aoj[1416]??aok(1416,17206,9);
 }
 public static string ng() {
  return aoj[1417]??aok(1417,17215,22);
 }
 public static string nH() {
  return aoj[1418]??aok(1418,17237,38);
 }
 public static string nh() {
  return aoj[1419]??aok(1419,17275,18);
 }
 public static string Ov() {
  return aoj[1499]??aok(1499,17293,6);
 }
 public static string OW() {
  return aoj[1500]??aok(1500,17299,12);
 }
 public static string Ow() {
  return aoj[1501]??aok(1501,17311,10);
 }
 public static string OX() {
  return aoj[1502]??aok(1502,17321,25);
 }
 public static string Ox() {
  return aoj[1503]??aok(1503,17346,15);
 }
 public static string OY() {
  return aoj[1504]??aok(1504,17361,31);
 }
 public static string Oy() {
  return aoj[1505]??aok(1505,17392,31);
 }
 public static string OZ() {
  return aoj[1506]??aok(1506,17423,31);
 }
 public static string Oz() {
  return aoj[1507]??aok(1507,17454,31);
 }
 public static string oA() {
  return aoj[1508]??aok(1508,17485,30);
 }
 public static string oa() {
  return aoj[1509]??aok(1509,17515,35);
 }
 public static string oB() {
  return aoj[1510]??aok(1510,17550,51);
 }
 public static string ob() {
  return aoj[1511]??aok(1511,17601,69);
 }
 public static string oC() {
  return aoj[1512]??aok(1512,17670,6);
 }
 public static string oc() {
  return aoj[1513]??aok(1513,17676,31);
 }
 public static string oD() {
  return aoj[1514]??aok(1514,17707,24);
 }
 public static string od() {
  return aoj[1515]??aok(1515,17731,8);
 }
 public static string oE() {
  return aoj[1516]??aok(1516,17739,10);
 }
 public static string oe() {
  return aoj[1517]??aok(1517,17749,22);
 }
 public static string oF() {
  return aoj[1518]??aok(1518,17771,24);
 }
 public static string of() {
  return aoj[1519]??aok(1519,600,30);
 }
 public static string oG() {
  return aoj[1520]??aok(1520,630,52);
 }
 public static string og() {
  return aoj[1521]??aok(1521,682,22);
 }
 public static string oH() {
  return aoj[1522]??aok(1522,704,54);
 }
 public static string oh() {
  return aoj[1523]??aok(1523,758,18);
 }
 public static string oI() {
  return aoj[1524]??aok(1524,776,15);
 }
 public static string oi() {
  return aoj[1525]??aok(1525,791,15);
 }
 public static string oJ() {
  return aoj[1526]??aok(1526,806,33);
 }
 public static string oj() {
  return aoj[1527]??aok(1527,839,33);
 }
 public static string oK() {
  return aoj[1528]??aok(1528,872,44);
 }
 public static string ok() {
  return aoj[1529]??aok(1529,916,29);
 }
 public static string oL() {
  return aoj[1530]??aok(1530,945,18);
 }
 public static string ol() {
  return aoj[1531]??aok(1531,963,15);
 }
 public static string oM() {
  return aoj[1532]??aok(1532,978,15);
 }
 public static string om() {
  return aoj[1533]??aok(1533,993,39);
 }
 public static string oN() {
  return aoj[1534]??aok(1534,1032,14);
 }
 public static string on() {
  return aoj[1535]??aok(1535,1046,40);
 }
 public static string oO() {
  return aoj[1536]??aok(1536,1086,43);
 }
 public static string oo() {
  return aoj[1537]??aok(1537,1129,32);
 }
 public static string oP() {
  return aoj[1538]??aok(1538,1161,18);
 }
 public static string op() {
  return aoj[1539]??aok(1539,1179,15);
 }
 public static string oQ() {
  return aoj[1540]??aok(1540,1194,15);
 }
 public static string oq() {
  return aoj[1541]??aok(1541,1209,33);
 }
 public static string oR() {
  return aoj[1542]??aok(1542,1242,23);
 }
 public static string oS() {
  return aoj[1544]??aok(1544,1265,23);
 }
 public static string os() {
  return aoj[1545]??aok(1545,1288,15);
 }
 public static string oT() {
  return aoj[1546]??aok(1546,1303,15);
 }
 public static string ot() {
  return aoj[1547]??aok(1547,18677,12);
 }
 public static string oU() {
  return aoj[1548]??aok(1548,18689,45);
 }
 public static string ou() {
  return aoj[1549]??aok(1549,18734,20);
 }
 public static string oV() {
  return aoj[1550]??aok(1550,18754,4);
 }
 public static string ov() {
  return aoj[1551]??aok(1551,18758,5);
 }
 public static string oW() {
  return aoj[1552]??aok(1552,18763,32);
 }
 public static string ow() {
  return aoj[1553]??aok(1553,18795,15);
 }
 public static string oX() {
  return aoj[1554]??aok(1554,18810,58);
 }
 public static string ox() {
  return aoj[1555]??aok(1555,18869,23);
 }
 public static string oY() {
  return aoj[1556]??aok(1556,18892,40);
 }
 public static string oy() {
  return aoj[1557]??aok(1557,18932,3);
 }
 public static string oZ() {
  return aoj[1558]??aok(1558,18935,11);
 }
 public static string oz() {
  return aoj[1559]??aok(1559,18946,44);
 }
 public static string PA() {
  return aoj[1560]??aok(1560,18990,27);
 }
 public static string Pa() {
  return aoj[1561]??aok(1561,19017,2);
 }
 public static string PB() {
  return aoj[1562]??aok(1562,19019,22);
 }
 public static string Pb() {
  return aoj[1563]??aok(1563,19041,40);
 }
 public static string Pc() {
  return aoj[1565]??aok(1565,19092,53);
 }
 public static string Pe() {
  return aoj[1569]??aok(1569,19381,39);
 }
 public static string Pi() {
  return aoj[1577]??aok(1577,19675,39);
 }
 public static string Pn() {
  return aoj[1587]??aok(1587,19081,11);
 }
 public static string PO() {
  return aoj[1588]??aok(1588,19145,58);
 }
 public static string Po() {
  return aoj[1589]??aok(1589,19203,58);
 }
 public static string PP() {
  return aoj[1590]??aok(1590,19261,59);
 }
 public static string Pp() {
  return aoj[1591]??aok(1591,19320,61);
 }
 public static string PQ() {
  return aoj[1592]??aok(1592,19420,45);
 }
 public static string Pq() {
  return aoj[1593]??aok(1593,19465,55);
 }
 public static string PR() {
  return aoj[1594]??aok(1594,19520,57);
 }
 public static string Pr() {
  return aoj[1595]??aok(1595,19577,58);
 }
 public static string PS() {
  return aoj[1596]??aok(1596,19635,40);
 }
 public static string Ps() {
  return aoj[1597]??aok(1597,19714,42);
 }
 public static string PT() {
  return aoj[1598]??aok(1598,19756,58);
 }
 public static string Pt() {
  return aoj[1599]??aok(1599,19814,46);
 }
 public static string PU() {
  return aoj[1600]??aok(1600,19860,15);
 }
 public static string pe() {
  return aoj[1621]??aok(1621,19875,12);
 }
 public static string pG() {
  return aoj[1624]??aok(1624,17904,11);
 }
 public static string ph() {
  return aoj[1627]??aok(1627,20890,12);
 }
 public static string pK() {
  return aoj[1632]??aok(1632,18228,12);
 }
 public static string pL() {
  return aoj[1634]??aok(1634,20473,11);
 }
 public static string pN() {
  return aoj[1638]??aok(1638,17846,58);
 }
 public static string pn() {
  return aoj[1639]??aok(1639,18186,16);
 }
 public static string pO() {
  return aoj[1640]??aok(1640,18202,13);
 }
 public static string po() {
  return aoj[1641]??aok(1641,18215,13);
 }
 public static string pP() {
  return aoj[1642]??aok(1642,17915,44);
 }
 public static string pp() {
  return aoj[1643]??aok(1643,17959,23);
 }
 public static string pQ() {
  return aoj[1644]??aok(1644,17982,58);
 }
 public static string pq() {
  return aoj[1645]??aok(1645,18040,64);
 }
 public static string pR() {
  return aoj[1646]??aok(1646,18104,22);
 }
 public static string pr() {
  return aoj[1647]??aok(1647,18126,60);
 }
 public static string pS() {
  return aoj[1648]??aok(1648,18637,9);
 }
 public static string ps() {
  return aoj[1649]??aok(1649,18646,9);
 }
 public static string pT() {
  return aoj[1650]??aok(1650,18655,16);
 }
 public static string pt() {
  return aoj[1651]??aok(1651,18671,6);
 }
 public static string pU() {
  return aoj[1652]??aok(1652,18318,36);
 }
 public static string pu() {
  return aoj[1653]??aok(1653,18423,53);
 }
 public static string pV() {
  return aoj[1654]??aok(1654,18476,15);
 }
 public static string pv() {
  return aoj[1655]??aok(1655,18491,23);
 }
 public static string pW() {
  return aoj[1656]??aok(1656,20484,29);
 }
 public static string pw() {
  return aoj[1657]??aok(1657,20513,35);
 }
 public static string pX() {
  return aoj[1658]??aok(1658,20548,21);
 }
 public static string px() {
  return aoj[1659]??aok(1659,20569,24);
 }
 public static string pY() {
  return aoj[1660]??aok(1660,20593,49);
 }
 public static string py() {
  return aoj[1661]??aok(1661,20642,12);
 }
 public static string pZ() {
  return aoj[1662]??aok(1662,20654,21);
 }
 public static string pz() {
  return aoj[1663]??aok(1663,20675,12);
 }
 public static string QA() {
  return aoj[1664]??aok(1664,20687,9);
 }
 public static string Qa() {
  return aoj[1665]??aok(1665,20696,7);
 }
 public static string QB() {
  return aoj[1666]??aok(1666,20703,12);
 }
 public static string Qb() {
  return aoj[1667]??aok(1667,20715,12);
 }
 public static string QC() {
  return aoj[1668]??aok(1668,20727,12);
 }
 public static string Qc() {
  return aoj[1669]??aok(1669,20739,23);
 }
 public static string QD() {
  return aoj[1670]??aok(1670,20762,51);
 }
 public static string Qd() {
  return aoj[1671]??aok(1671,20813,6);
 }
 public static string QE() {
  return aoj[1672]??aok(1672,20819,6);
 }
 public static string Qe() {
  return aoj[1673]??aok(1673,20825,3);
 }
 public static string QF() {
  return aoj[1674]??aok(1674,20828,6);
 }
 public static string Qf() {
  return aoj[1675]??aok(1675,20834,4);
 }
 public static string QG() {
  return aoj[1676]??aok(1676,20838,5);
 }
 public static string Qg() {
  return aoj[1677]??aok(1677,20843,21);
 }
 public static string QH() {
  return aoj[1678]??aok(1678,20864,21);
 }
 public static string Qh() {
  return aoj[1679]??aok(1679,20885,1);
 }
 public static string QI() {
  return aoj[1680]??aok(1680,20902,39);
 }
 public static string Qi() {
  return aoj[1681]??aok(1681,20941,21);
 }
 public static string QJ() {
  return aoj[1682]??aok(1682,20962,39);
 }
 public static string Qj() {
  return aoj[1683]??aok(1683,21001,21);
 }
 public static string QK() {
  return aoj[1684]??aok(1684,21022,39);
 }
 public static string Qk() {
  return aoj[1685]??aok(1685,21061,24);
 }
 public static string QL() {
  return aoj[1686]??aok(1686,21085,24);
 }
 public static string Ql() {
  return aoj[1687]??aok(1687,20412,3);
 }
 public static string QM() {
  return aoj[1688]??aok(1688,20415,3);
 }
 public static string Qm() {
  return aoj[1689]??aok(1689,20418,3);
 }
 public static string QN() {
  return aoj[1690]??aok(1690,20421,3);
 }
 public static string Qn() {
  return aoj[1691]??aok(1691,20424,3);
 }
 public static string QO() {
  return aoj[1692]??aok(1692,20427,3);
 }
 public static string Qo() {
  return aoj[1693]??aok(1693,20430,43);
 }
 public static string QP() {
  return aoj[1694]??aok(1694,20322,12);
 }
 public static string Qp() {
  return aoj[1695]??aok(1695,20334,9);
 }
 public static string QQ() {
  return aoj[1696]??aok(1696,20343,39);
 }
 public static string Qq() {
  return aoj[1697]??aok(1697,20382,30);
 }
 public static string QR() {
  return aoj[1698]??aok(1698,19887,39);
 }
 public static string Qr() {
  return aoj[1699]??aok(1699,19926,23);
 }
 public static string QS() {
  return aoj[1700]??aok(1700,19949,3);
 }
 public static string Qs() {
  return aoj[1701]??aok(1701,19952,42);
 }
 public static string QT() {
  return aoj[1702]??aok(1702,19994,45);
 }
 public static string Qt() {
  return aoj[1703]??aok(1703,20039,15);
 }
 public static string QU() {
  return aoj[1704]??aok(1704,20054,57);
 }
 public static string Qu() {
  return aoj[1705]??aok(1705,20111,45);
 }
 public static string QV() {
  return aoj[1706]??aok(1706,20156,12);
 }
 public static string Qv() {
  return aoj[1707]??aok(1707,20168,36);
 }
 public static string QW() {
  return aoj[1708]??aok(1708,20204,36);
 }
 public static string Qw() {
  return aoj[1709]??aok(1709,20240,18);
 }
 public static string QX() {
  return aoj[1710]??aok(1710,20258,13);
 }
 public static string Qx() {
  return aoj[1711]??aok(1711,20271,3);
 }
 public static string QY() {
  return aoj[1712]??aok(1712,20274,24);
 }
 public static string Qy() {
  return aoj[1713]??aok(1713,20298,24);
 }
 public static string QZ() {
  return aoj[1714]??aok(1714,8495,20);
 }
 public static string qa() {
  return aoj[1717]??aok(1717,9114,18);
 }
 public static string qB() {
  return aoj[1718]??aok(1718,9553,8);
 }
 public static string qb() {
  return aoj[1719]??aok(1719,9561,8);
 }
 public static string qC() {
  return aoj[1720]??aok(1720,4748,16);
 }
 public static string qc() {
  return aoj[1721]??aok(1721,6319,12);
 }
 public static string qD() {
  return aoj[1722]??aok(1722,6331,8);
 }
 public static string qd() {
  return aoj[1723]??aok(1723,6339,16);
 }
 public static string qE() {
  return aoj[1724]??aok(1724,6370,47);
 }
 public static string qe() {
  return aoj[1725]??aok(1725,6355,15);
 }
 public static string qg() {
  return aoj[1729]??aok(1729,17795,20);
 }
 public static string qH() {
  return aoj[1730]??aok(1730,17815,9);
 }
 public static string qh() {
  return aoj[1731]??aok(1731,1318,52);
 }
 public static string qI() {
  return aoj[1732]??aok(1732,1370,20);
 }
 public static string qi() {
  return aoj[1733]??aok(1733,1390,19);
 }
}}
