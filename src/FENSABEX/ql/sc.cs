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
  return aoj[4]??aok(4,10539,14);
 }
 public static string c() {
  return aoj[5]??aok(5,10553,17);
 }
 public static string D() {
  return aoj[6]??aok(6,10570,42);
 }
 public static string d() {
  return aoj[7]??aok(7,10612,59);
 }
 public static string E() {
  return aoj[8]??aok(8,10671,2);
 }
 public static string e() {
  return aoj[9]??aok(9,10673,37);
 }
 public static string F() {
  return aoj[10]??aok(10,10710,49);
 }
 public static string f() {
  return aoj[11]??aok(11,10759,10);
 }
 public static string G() {
  return aoj[12]??aok(12,10769,60);
 }
 public static string g() {
  return aoj[13]??aok(13,10829,61);
 }
 public static string H() {
  return aoj[14]??aok(14,10890,9);
 }
 public static string h() {
  return aoj[15]??aok(15,10899,68);
 }
 public static string I() {
  return aoj[16]??aok(16,10967,5);
 }
 public static string i() {
  return aoj[17]??aok(17,10972,6);
 }
 public static string J() {
  return aoj[18]??aok(18,3337,0);
 }
 public static string j() {
  return aoj[19]??aok(19,10978,6);
 }
 public static string K() {
  return aoj[20]??aok(20,10984,11);
 }
 public static string k() {
  return aoj[21]??aok(21,10995,2);
 }
 public static string L() {
  return aoj[22]??aok(22,10997,20);
 }
 public static string l() {
  return aoj[23]??aok(23,11017,1);
 }
 public static string M() {
  return aoj[24]??aok(24,11018,16);
 }
 public static string m() {
  return aoj[25]??aok(25,11034,14);
 }
 public static string N() {
  return aoj[26]??aok(26,3337,1);
 }
 public static string n() {
  return aoj[27]??aok(27,14,6);
 }
 public static string O() {
  return aoj[28]??aok(28,11048,12);
 }
 public static string o() {
  return aoj[29]??aok(29,11060,17);
 }
 public static string P() {
  return aoj[30]??aok(30,11077,3);
 }
 public static string p() {
  return aoj[31]??aok(31,11080,5);
 }
 public static string Q() {
  return aoj[32]??aok(32,11085,3);
 }
 public static string q() {
  return aoj[33]??aok(33,11088,4);
 }
 public static string R() {
  return aoj[34]??aok(34,11092,14);
 }
 public static string r() {
  return aoj[35]??aok(35,20,19);
 }
 public static string S() {
  return aoj[36]??aok(36,11106,16);
 }
 public static string s() {
  return aoj[37]??aok(37,11122,13);
 }
 public static string T() {
  return aoj[38]??aok(38,11135,25);
 }
 public static string t() {
  return aoj[39]??aok(39,11160,27);
 }
 public static string U() {
  return aoj[40]??aok(40,11187,25);
 }
 public static string u() {
  return aoj[41]??aok(41,11212,26);
 }
 public static string V() {
  return aoj[42]??aok(42,11238,21);
 }
 public static string v() {
  return aoj[43]??aok(43,8190,1);
 }
 public static string W() {
  return aoj[44]??aok(44,11259,38);
 }
 public static string w() {
  return aoj[45]??aok(45,11297,5);
 }
 public static string X() {
  return aoj[46]??aok(46,11302,9);
 }
 public static string x() {
  return aoj[47]??aok(47,11311,21);
 }
 public static string Y() {
  return aoj[48]??aok(48,11332,29);
 }
 public static string y() {
  return aoj[49]??aok(49,11361,53);
 }
 public static string Z() {
  return aoj[50]??aok(50,11414,10);
 }
 public static string z() {
  return aoj[51]??aok(51,11424,30);
 }
 public static string aA() {
  return aoj[52]??aok(52,11454,15);
 }
 public static string aa() {
  return aoj[53]??aok(53,11469,37);
 }
 public static string aB() {
  return aoj[54]??aok(54,11506,8);
 }
 public static string ab() {
  return aoj[55]??aok(55,11514,4);
 }
 public static string aC() {
  return aoj[56]??aok(56,11518,10);
 }
 public static string ac() {
  return aoj[57]??aok(57,11528,22);
 }
 public static string aD() {
  return aoj[58]??aok(58,11550,28);
 }
 public static string ad() {
  return aoj[59]??aok(59,11578,12);
 }
 public static string aE() {
  return aoj[60]??aok(60,11590,57);
 }
 public static string ae() {
  return aoj[61]??aok(61,11647,10);
 }
 public static string aF() {
  return aoj[62]??aok(62,11657,25);
 }
 public static string af() {
  return aoj[63]??aok(63,11682,1);
 }
 public static string aG() {
  return aoj[64]??aok(64,11683,6);
 }
 public static string ag() {
  return aoj[65]??aok(65,11689,48);
 }
 public static string aH() {
  return aoj[66]??aok(66,11737,40);
 }
 public static string ah() {
  return aoj[67]??aok(67,11777,18);
 }
 public static string aI() {
  return aoj[68]??aok(68,11795,37);
 }
 public static string ai() {
  return aoj[69]??aok(69,11832,4);
 }
 public static string aJ() {
  return aoj[70]??aok(70,11836,11);
 }
 public static string aj() {
  return aoj[71]??aok(71,11847,16);
 }
 public static string aK() {
  return aoj[72]??aok(72,11863,9);
 }
 public static string ak() {
  return aoj[73]??aok(73,11872,14);
 }
 public static string aL() {
  return aoj[74]??aok(74,11886,10);
 }
 public static string al() {
  return aoj[75]??aok(75,11896,20);
 }
 public static string aM() {
  return aoj[76]??aok(76,11916,6);
 }
 public static string am() {
  return aoj[77]??aok(77,11922,43);
 }
 public static string aN() {
  return aoj[78]??aok(78,11965,49);
 }
 public static string an() {
  return aoj[79]??aok(79,12014,24);
 }
 public static string aO() {
  return aoj[80]??aok(80,12038,31);
 }
 public static string ao() {
  return aoj[81]??aok(81,12069,21);
 }
 public static string aP() {
  return aoj[82]??aok(82,12090,37);
 }
 public static string ap() {
  return aoj[83]??aok(83,12127,6);
 }
 public static string aQ() {
  return aoj[84]??aok(84,12133,15);
 }
 public static string aq() {
  return aoj[85]??aok(85,12148,22);
 }
 public static string aR() {
  return aoj[86]??aok(86,12170,19);
 }
 public static string ar() {
  return aoj[87]??aok(87,12189,33);
 }
 public static string aS() {
  return aoj[88]??aok(88,12222,47);
 }
 public static string @as() {
  return aoj[89]??aok(89,12269,41);
 }
 public static string aT() {
  return aoj[90]??aok(90,12310,12);
 }
 public static string at() {
  return aoj[91]??aok(91,12322,16);
 }
 public static string aU() {
  return aoj[92]??aok(92,12338,39);
 }
 public static string au() {
  return aoj[93]??aok(93,12377,20);
 }
 public static string aV() {
  return aoj[94]??aok(94,12397,17);
 }
 public static string av() {
  return aoj[95]??aok(95,12414,7);
 }
 public static string aW() {
  return aoj[96]??aok(96,12421,13);
 }
 public static string aw() {
  return aoj[97]??aok(97,12434,19);
 }
 public static string aX() {
  return aoj[98]??aok(98,12453,10);
 }
 public static string ax() {
  return aoj[99]??aok(99,12463,10);
 }
 public static string aY() {
  return aoj[100]??aok(100,12473,10);
 }
 public static string ay() {
  return aoj[101]??aok(101,12483,10);
 }
 public static string aZ() {
  return aoj[102]??aok(102,12493,27);
 }
 public static string az() {
  return aoj[103]??aok(103,12520,25);
 }
 public static string BA() {
  return aoj[104]??aok(104,12545,23);
 }
 public static string Ba() {
  return aoj[105]??aok(105,12568,17);
 }
 public static string BB() {
  return aoj[106]??aok(106,12585,23);
 }
 public static string Bb() {
  return aoj[107]??aok(107,12608,18);
 }
 public static string BC() {
  return aoj[108]??aok(108,12626,27);
 }
 public static string Bc() {
  return aoj[109]??aok(109,1437,1);
 }
 public static string BD() {
  return aoj[110]??aok(110,12653,42);
 }
 public static string Bd() {
  return aoj[111]??aok(111,12695,9);
 }
 public static string BE() {
  return aoj[112]??aok(112,12704,35);
 }
 public static string Be() {
  return aoj[113]??aok(113,12739,9);
 }
 public static string BF() {
  return aoj[114]??aok(114,12748,3);
 }
 public static string Bf() {
  return aoj[115]??aok(115,12751,37);
 }
 public static string BG() {
  return aoj[116]??aok(116,12788,20);
 }
 public static string Bg() {
  return aoj[117]??aok(117,12808,5);
 }
 public static string BH() {
  return aoj[118]??aok(118,12813,5);
 }
 public static string Bh() {
  return aoj[119]??aok(119,12818,20);
 }
 public static string BI() {
  return aoj[120]??aok(120,12838,18);
 }
 public static string Bi() {
  return aoj[121]??aok(121,12856,40);
 }
 public static string BJ() {
  return aoj[122]??aok(122,12896,37);
 }
 public static string Bj() {
  return aoj[123]??aok(123,0,0);
 }
 public static string BK() {
  return aoj[124]??aok(124,3338,30);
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
  return aoj[148]??aok(148,12933,11);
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
  return aoj[153]??aok(153,12944,12);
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
  return aoj[160]??aok(160,12956,11);
 }
 public static string bc() {
  return aoj[161]??aok(161,0,0);
 }
 public static string bD() {
  return aoj[162]??aok(162,0,0);
 }
 public static string bd() {
  return aoj[163]??aok(163,12967,12);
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
  return aoj[167]??aok(167,15409,22);
 }
 public static string bG() {
  return aoj[168]??aok(168,15431,21);
 }
 public static string bg() {
  return aoj[169]??aok(169,15452,15);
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
  return aoj[174]??aok(174,8191,7);
 }
 public static string bj() {
  return aoj[175]??aok(175,0,0);
 }
 public static string bK() {
  return aoj[176]??aok(176,8198,17);
 }
 public static string bk() {
  return aoj[177]??aok(177,8215,32);
 }
 public static string bL() {
  return aoj[178]??aok(178,8247,23);
 }
 public static string bl() {
  return aoj[179]??aok(179,8270,2);
 }
 public static string bM() {
  return aoj[180]??aok(180,39,2);
 }
 public static string bm() {
  return aoj[181]??aok(181,8272,15);
 }
 public static string bN() {
  return aoj[182]??aok(182,8287,12);
 }
 public static string bn() {
  return aoj[183]??aok(183,0,0);
 }
 public static string bO() {
  return aoj[184]??aok(184,8299,15);
 }
 public static string bo() {
  return aoj[185]??aok(185,8314,25);
 }
 public static string bP() {
  return aoj[186]??aok(186,4073,6);
 }
 public static string bp() {
  return aoj[187]??aok(187,8339,4);
 }
 public static string bQ() {
  return aoj[188]??aok(188,4079,77);
 }
 public static string bq() {
  return aoj[189]??aok(189,4156,4);
 }
 public static string bR() {
  return aoj[190]??aok(190,4160,9);
 }
 public static string br() {
  return aoj[191]??aok(191,4169,14);
 }
 public static string bS() {
  return aoj[192]??aok(192,4183,32);
 }
 public static string bs() {
  return aoj[193]??aok(193,4215,50);
 }
 public static string bT() {
  return aoj[194]??aok(194,4265,8);
 }
 public static string bt() {
  return aoj[195]??aok(195,8343,17);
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
  return aoj[208]??aok(208,12979,37);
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
  return aoj[220]??aok(220,13016,7);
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
  return aoj[232]??aok(232,13023,26);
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
  return aoj[250]??aok(250,13049,9);
 }
 public static string Cv() {
  return aoj[251]??aok(251,13058,9);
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
  return aoj[263]??aok(263,13067,1);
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
  return aoj[273]??aok(273,13068,21);
 }
 public static string cH() {
  return aoj[274]??aok(274,13089,13);
 }
 public static string ch() {
  return aoj[275]??aok(275,13102,11);
 }
 public static string cI() {
  return aoj[276]??aok(276,13113,13);
 }
 public static string ci() {
  return aoj[277]??aok(277,13126,16);
 }
 public static string cJ() {
  return aoj[278]??aok(278,1635,3);
 }
 public static string cj() {
  return aoj[279]??aok(279,13142,5);
 }
 public static string cK() {
  return aoj[280]??aok(280,13147,8);
 }
 public static string ck() {
  return aoj[281]??aok(281,13155,36);
 }
 public static string cL() {
  return aoj[282]??aok(282,13191,31);
 }
 public static string cl() {
  return aoj[283]??aok(283,13222,42);
 }
 public static string cM() {
  return aoj[284]??aok(284,13264,43);
 }
 public static string cm() {
  return aoj[285]??aok(285,13307,17);
 }
 public static string cN() {
  return aoj[286]??aok(286,13324,8);
 }
 public static string cn() {
  return aoj[287]??aok(287,13332,16);
 }
 public static string cO() {
  return aoj[288]??aok(288,13348,5);
 }
 public static string co() {
  return aoj[289]??aok(289,13353,10);
 }
 public static string cP() {
  return aoj[290]??aok(290,13363,87);
 }
 public static string cp() {
  return aoj[291]??aok(291,13450,32);
 }
 public static string cQ() {
  return aoj[292]??aok(292,13482,22);
 }
 public static string cq() {
  return aoj[293]??aok(293,13504,14);
 }
 public static string cR() {
  return aoj[294]??aok(294,13518,7);
 }
 public static string cr() {
  return aoj[295]??aok(295,13525,25);
 }
 public static string cS() {
  return aoj[296]??aok(296,13550,28);
 }
 public static string cs() {
  return aoj[297]??aok(297,13578,17);
 }
 public static string cT() {
  return aoj[298]??aok(298,13595,10);
 }
 public static string ct() {
  return aoj[299]??aok(299,13605,6);
 }
 public static string cU() {
  return aoj[300]??aok(300,13611,23);
 }
 public static string cu() {
  return aoj[301]??aok(301,13634,28);
 }
 public static string cV() {
  return aoj[302]??aok(302,13662,46);
 }
 public static string cv() {
  return aoj[303]??aok(303,13708,39);
 }
 public static string cW() {
  return aoj[304]??aok(304,13747,58);
 }
 public static string cw() {
  return aoj[305]??aok(305,13805,39);
 }
 public static string cX() {
  return aoj[306]??aok(306,13844,18);
 }
 public static string cx() {
  return aoj[307]??aok(307,13862,8);
 }
 public static string cY() {
  return aoj[308]??aok(308,13870,10);
 }
 public static string cy() {
  return aoj[309]??aok(309,13880,8);
 }
 public static string cZ() {
  return aoj[310]??aok(310,13888,53);
 }
 public static string cz() {
  return aoj[311]??aok(311,13941,11);
 }
 public static string DA() {
  return aoj[312]??aok(312,13952,7);
 }
 public static string Da() {
  return aoj[313]??aok(313,9730,7);
 }
 public static string DB() {
  return aoj[314]??aok(314,13959,8);
 }
 public static string Db() {
  return aoj[315]??aok(315,13967,34);
 }
 public static string DC() {
  return aoj[316]??aok(316,14001,44);
 }
 public static string Dc() {
  return aoj[317]??aok(317,14045,23);
 }
 public static string DD() {
  return aoj[318]??aok(318,14068,21);
 }
 public static string Dd() {
  return aoj[319]??aok(319,14089,13);
 }
 public static string DE() {
  return aoj[320]??aok(320,14102,38);
 }
 public static string De() {
  return aoj[321]??aok(321,14140,34);
 }
 public static string DF() {
  return aoj[322]??aok(322,14174,18);
 }
 public static string Df() {
  return aoj[323]??aok(323,14192,44);
 }
 public static string DG() {
  return aoj[324]??aok(324,14236,16);
 }
 public static string Dg() {
  return aoj[325]??aok(325,14252,8);
 }
 public static string DH() {
  return aoj[326]??aok(326,14260,2);
 }
 public static string Dh() {
  return aoj[327]??aok(327,14262,51);
 }
 public static string DI() {
  return aoj[328]??aok(328,14313,14);
 }
 public static string Di() {
  return aoj[329]??aok(329,14327,12);
 }
 public static string DJ() {
  return aoj[330]??aok(330,14339,34);
 }
 public static string Dj() {
  return aoj[331]??aok(331,14373,11);
 }
 public static string DK() {
  return aoj[332]??aok(332,14384,10);
 }
 public static string Dk() {
  return aoj[333]??aok(333,14394,22);
 }
 public static string DL() {
  return aoj[334]??aok(334,14416,67);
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
  return aoj[340]??aok(340,14483,48);
 }
 public static string Do() {
  return aoj[341]??aok(341,0,0);
 }
 public static string DP() {
  return aoj[342]??aok(342,0,0);
 }
 public static string Dp() {
  return aoj[343]??aok(343,3492,15);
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
  return aoj[347]??aok(347,14531,39);
 }
 public static string DS() {
  return aoj[348]??aok(348,14570,23);
 }
 public static string Ds() {
  return aoj[349]??aok(349,14593,32);
 }
 public static string DT() {
  return aoj[350]??aok(350,14625,20);
 }
 public static string Dt() {
  return aoj[351]??aok(351,14645,80);
 }
 public static string DU() {
  return aoj[352]??aok(352,14725,20);
 }
 public static string Du() {
  return aoj[353]??aok(353,14745,6);
 }
 public static string DV() {
  return aoj[354]??aok(354,14751,63);
 }
 public static string Dv() {
  return aoj[355]??aok(355,14814,7);
 }
 public static string DW() {
  return aoj[356]??aok(356,14821,33);
 }
 public static string Dw() {
  return aoj[357]??aok(357,0,0);
 }
 public static string DX() {
  return aoj[358]??aok(358,14854,22);
 }
 public static string Dx() {
  return aoj[359]??aok(359,14876,23);
 }
 public static string DY() {
  return aoj[360]??aok(360,14899,11);
 }
 public static string Dy() {
  return aoj[361]??aok(361,0,0);
 }
 public static string DZ() {
  return aoj[362]??aok(362,0,0);
 }
 public static string Dz() {
  return aoj[363]??aok(363,14910,25);
 }
 public static string dA() {
  return aoj[364]??aok(364,14935,10);
 }
 public static string da() {
  return aoj[365]??aok(365,14945,63);
 }
 public static string dC() {
  return aoj[368]??aok(368,15008,15);
 }
 public static string dc() {
  return aoj[369]??aok(369,15023,16);
 }
 public static string dD() {
  return aoj[370]??aok(370,15039,2);
 }
 public static string dd() {
  return aoj[371]??aok(371,15041,21);
 }
 public static string de() {
  return aoj[373]??aok(373,15062,11);
 }
 public static string dF() {
  return aoj[374]??aok(374,15073,10);
 }
 public static string df() {
  return aoj[375]??aok(375,15083,23);
 }
 public static string dG() {
  return aoj[376]??aok(376,15106,10);
 }
 public static string dg() {
  return aoj[377]??aok(377,15116,4);
 }
 public static string dH() {
  return aoj[378]??aok(378,15120,21);
 }
 public static string dh() {
  return aoj[379]??aok(379,15141,27);
 }
 public static string dI() {
  return aoj[380]??aok(380,15168,31);
 }
 public static string di() {
  return aoj[381]??aok(381,15199,13);
 }
 public static string dJ() {
  return aoj[382]??aok(382,15212,19);
 }
 public static string dj() {
  return aoj[383]??aok(383,15231,10);
 }
 public static string dK() {
  return aoj[384]??aok(384,15241,10);
 }
 public static string dk() {
  return aoj[385]??aok(385,15251,8);
 }
 public static string dL() {
  return aoj[386]??aok(386,15259,13);
 }
 public static string dl() {
  return aoj[387]??aok(387,15272,33);
 }
 public static string dM() {
  return aoj[388]??aok(388,15305,1);
 }
 public static string dm() {
  return aoj[389]??aok(389,15306,11);
 }
 public static string dN() {
  return aoj[390]??aok(390,15317,43);
 }
 public static string dn() {
  return aoj[391]??aok(391,15360,8);
 }
 public static string dO() {
  return aoj[392]??aok(392,15368,6);
 }
 public static string @do() {
  return aoj[393]??aok(393,15374,9);
 }
 public static string dP() {
  return aoj[394]??aok(394,15383,2);
 }
 public static string EH() {
  return aoj[430]??aok(430,3368,21);
 }
 public static string Ek() {
  return aoj[437]??aok(437,3389,20);
 }
 public static string EN() {
  return aoj[442]??aok(442,1635,0);
 }
 public static string ej() {
  return aoj[487]??aok(487,15385,5);
 }
 public static string eK() {
  return aoj[488]??aok(488,15390,19);
 }
 public static string eN() {
  return aoj[494]??aok(494,1630,5);
 }
 public static string Fe() {
  return aoj[529]??aok(529,15467,3);
 }
 public static string FF() {
  return aoj[530]??aok(530,15470,3);
 }
 public static string Fo() {
  return aoj[549]??aok(549,5133,18);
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
  return aoj[561]??aok(561,9585,1);
 }
 public static string FV() {
  return aoj[562]??aok(562,9748,6);
 }
 public static string Fv() {
  return aoj[563]??aok(563,10100,5);
 }
 public static string Fx() {
  return aoj[567]??aok(567,10075,25);
 }
 public static string FY() {
  return aoj[568]??aok(568,9754,7);
 }
 public static string Fy() {
  return aoj[569]??aok(569,9579,6);
 }
 public static string FZ() {
  return aoj[570]??aok(570,1628,2);
 }
 public static string Fz() {
  return aoj[571]??aok(571,10105,6);
 }
 public static string fa() {
  return aoj[573]??aok(573,10111,39);
 }
 public static string fB() {
  return aoj[574]??aok(574,10150,33);
 }
 public static string fC() {
  return aoj[576]??aok(576,10213,5);
 }
 public static string ff() {
  return aoj[583]??aok(583,10218,36);
 }
 public static string fG() {
  return aoj[584]??aok(584,10254,42);
 }
 public static string fI() {
  return aoj[588]??aok(588,10535,4);
 }
 public static string fm() {
  return aoj[597]??aok(597,8514,12);
 }
 public static string fN() {
  return aoj[598]??aok(598,3409,42);
 }
 public static string fn() {
  return aoj[599]??aok(599,8526,26);
 }
 public static string fO() {
  return aoj[600]??aok(600,3451,19);
 }
 public static string fo() {
  return aoj[601]??aok(601,8552,27);
 }
 public static string fP() {
  return aoj[602]??aok(602,8579,20);
 }
 public static string fp() {
  return aoj[603]??aok(603,8599,45);
 }
 public static string fQ() {
  return aoj[604]??aok(604,8644,42);
 }
 public static string fq() {
  return aoj[605]??aok(605,3470,22);
 }
 public static string fR() {
  return aoj[606]??aok(606,8686,17);
 }
 public static string fr() {
  return aoj[607]??aok(607,8703,26);
 }
 public static string fS() {
  return aoj[608]??aok(608,8729,37);
 }
 public static string fs() {
  return aoj[609]??aok(609,8766,42);
 }
 public static string fT() {
  return aoj[610]??aok(610,8808,29);
 }
 public static string ft() {
  return aoj[611]??aok(611,8837,23);
 }
 public static string fU() {
  return aoj[612]??aok(612,8860,31);
 }
 public static string fu() {
  return aoj[613]??aok(613,8891,23);
 }
 public static string fV() {
  return aoj[614]??aok(614,8914,34);
 }
 public static string fv() {
  return aoj[615]??aok(615,8948,26);
 }
 public static string fW() {
  return aoj[616]??aok(616,8974,37);
 }
 public static string fw() {
  return aoj[617]??aok(617,9011,27);
 }
 public static string fX() {
  return aoj[618]??aok(618,9038,15);
 }
 public static string fx() {
  return aoj[619]??aok(619,9053,18);
 }
 public static string fY() {
  return aoj[620]??aok(620,9071,21);
 }
 public static string fy() {
  return aoj[621]??aok(621,9092,21);
 }
 public static string fZ() {
  return aoj[622]??aok(622,9131,11);
 }
 public static string fz() {
  return aoj[623]??aok(623,9142,23);
 }
 public static string GA() {
  return aoj[624]??aok(624,9165,16);
 }
 public static string Ga() {
  return aoj[625]??aok(625,9181,31);
 }
 public static string GB() {
  return aoj[626]??aok(626,9212,34);
 }
 public static string Gb() {
  return aoj[627]??aok(627,9246,37);
 }
 public static string GC() {
  return aoj[628]??aok(628,9283,22);
 }
 public static string Gc() {
  return aoj[629]??aok(629,9305,5);
 }
 public static string GD() {
  return aoj[630]??aok(630,9310,1);
 }
 public static string Gd() {
  return aoj[631]??aok(631,9311,14);
 }
 public static string GE() {
  return aoj[632]??aok(632,9325,29);
 }
 public static string Ge() {
  return aoj[633]??aok(633,9354,49);
 }
 public static string GF() {
  return aoj[634]??aok(634,9403,62);
 }
 public static string Gf() {
  return aoj[635]??aok(635,9465,23);
 }
 public static string GG() {
  return aoj[636]??aok(636,9488,29);
 }
 public static string Gg() {
  return aoj[637]??aok(637,9517,15);
 }
 public static string GH() {
  return aoj[638]??aok(638,9532,20);
 }
 public static string Gh() {
  return aoj[639]??aok(639,10327,7);
 }
 public static string GI() {
  return aoj[640]??aok(640,10334,6);
 }
 public static string Gi() {
  return aoj[641]??aok(641,10340,4);
 }
 public static string GJ() {
  return aoj[642]??aok(642,10344,4);
 }
 public static string Gj() {
  return aoj[643]??aok(643,9568,11);
 }
 public static string GK() {
  return aoj[644]??aok(644,10296,20);
 }
 public static string Gk() {
  return aoj[645]??aok(645,10348,56);
 }
 public static string GL() {
  return aoj[646]??aok(646,10404,56);
 }
 public static string Gl() {
  return aoj[647]??aok(647,10316,5);
 }
 public static string GM() {
  return aoj[648]??aok(648,9586,30);
 }
 public static string Gm() {
  return aoj[649]??aok(649,9616,24);
 }
 public static string GN() {
  return aoj[650]??aok(650,10321,6);
 }
 public static string Gn() {
  return aoj[651]??aok(651,9640,30);
 }
 public static string GO() {
  return aoj[652]??aok(652,9670,38);
 }
 public static string Go() {
  return aoj[653]??aok(653,10460,12);
 }
 public static string GP() {
  return aoj[654]??aok(654,10476,5);
 }
 public static string Gp() {
  return aoj[655]??aok(655,10481,4);
 }
 public static string GQ() {
  return aoj[656]??aok(656,10485,6);
 }
 public static string Gq() {
  return aoj[657]??aok(657,10472,4);
 }
 public static string GR() {
  return aoj[658]??aok(658,10491,44);
 }
 public static string gb() {
  return aoj[679]??aok(679,15473,5);
 }
 public static string gC() {
  return aoj[680]??aok(680,9737,5);
 }
 public static string Hd() {
  return aoj[735]??aok(735,3895,11);
 }
 public static string He() {
  return aoj[737]??aok(737,3906,11);
 }
 public static string HL() {
  return aoj[750]??aok(750,4388,27);
 }
 public static string HM() {
  return aoj[752]??aok(752,4763,15);
 }
 public static string Hm() {
  return aoj[753]??aok(753,4778,45);
 }
 public static string Ho() {
  return aoj[757]??aok(757,7827,1);
 }
 public static string Hq() {
  return aoj[761]??aok(761,3917,13);
 }
 public static string HR() {
  return aoj[762]??aok(762,3930,12);
 }
 public static string Hr() {
  return aoj[763]??aok(763,3942,12);
 }
 public static string HS() {
  return aoj[764]??aok(764,3954,13);
 }
 public static string Hs() {
  return aoj[765]??aok(765,3967,20);
 }
 public static string HT() {
  return aoj[766]??aok(766,3987,47);
 }
 public static string Ht() {
  return aoj[767]??aok(767,4034,8);
 }
 public static string HU() {
  return aoj[768]??aok(768,4042,16);
 }
 public static string Hu() {
  return aoj[769]??aok(769,4058,15);
 }
 public static string HV() {
  return aoj[770]??aok(770,3883,12);
 }
 public static string Hv() {
  return aoj[771]??aok(771,1661,84);
 }
 public static string HW() {
  return aoj[772]??aok(772,1638,7);
 }
 public static string Hw() {
  return aoj[773]??aok(773,1645,16);
 }
 public static string Hy() {
  return aoj[777]??aok(777,1745,21);
 }
 public static string hB() {
  return aoj[782]??aok(782,1766,45);
 }
 public static string hI() {
  return aoj[796]??aok(796,1811,7);
 }
 public static string hi() {
  return aoj[797]??aok(797,1818,6);
 }
 public static string hL() {
  return aoj[802]??aok(802,1824,25);
 }
 public static string hl() {
  return aoj[803]??aok(803,1849,17);
 }
 public static string hn() {
  return aoj[807]??aok(807,1866,12);
 }
 public static string hQ() {
  return aoj[812]??aok(812,1878,50);
 }
 public static string hq() {
  return aoj[813]??aok(813,1928,9);
 }
 public static string hR() {
  return aoj[814]??aok(814,1937,19);
 }
 public static string hr() {
  return aoj[815]??aok(815,1956,23);
 }
 public static string hS() {
  return aoj[816]??aok(816,1979,27);
 }
 public static string hs() {
  return aoj[817]??aok(817,2006,9);
 }
 public static string hT() {
  return aoj[818]??aok(818,2015,18);
 }
 public static string ht() {
  return aoj[819]??aok(819,2033,19);
 }
 public static string hU() {
  return aoj[820]??aok(820,2052,13);
 }
 public static string hu() {
  return aoj[821]??aok(821,2065,24);
 }
 public static string hV() {
  return aoj[822]??aok(822,2089,33);
 }
 public static string hv() {
  return aoj[823]??aok(823,2122,34);
 }
 public static string hW() {
  return aoj[824]??aok(824,2156,44);
 }
 public static string hw() {
  return aoj[825]??aok(825,2200,24);
 }
 public static string hX() {
  return aoj[826]??aok(826,2224,9);
 }
 public static string hx() {
  return aoj[827]??aok(827,2233,18);
 }
 public static string hY() {
  return aoj[828]??aok(828,2251,19);
 }
 public static string hy() {
  return aoj[829]??aok(829,2270,14);
 }
 public static string hZ() {
  return aoj[830]??aok(830,2284,20);
 }
 public static string hz() {
  return aoj[831]??aok(831,2304,13);
 }
 public static string IA() {
  return aoj[832]??aok(832,2317,54);
 }
 public static string Ia() {
  return aoj[833]??aok(833,2371,9);
 }
 public static string IB() {
  return aoj[834]??aok(834,2380,10);
 }
 public static string Ib() {
  return aoj[835]??aok(835,2390,21);
 }
 public static string IC() {
  return aoj[836]??aok(836,2411,12);
 }
 public static string Ic() {
  return aoj[837]??aok(837,2423,12);
 }
 public static string ID() {
  return aoj[838]??aok(838,2435,12);
 }
 public static string Id() {
  return aoj[839]??aok(839,2447,12);
 }
 public static string IE() {
  return aoj[840]??aok(840,2459,12);
 }
 public static string Ie() {
  return aoj[841]??aok(841,2471,18);
 }
 public static string IF() {
  return aoj[842]??aok(842,2489,16);
 }
 public static string Is() {
  return aoj[869]??aok(869,4285,13);
 }
 public static string IT() {
  return aoj[870]??aok(870,5404,59);
 }
 public static string It() {
  return aoj[871]??aok(871,5463,35);
 }
 public static string IU() {
  return aoj[872]??aok(872,5498,17);
 }
 public static string Iu() {
  return aoj[873]??aok(873,5515,27);
 }
 public static string IV() {
  return aoj[874]??aok(874,5542,23);
 }
 public static string Iv() {
  return aoj[875]??aok(875,5565,21);
 }
 public static string IW() {
  return aoj[876]??aok(876,5586,90);
 }
 public static string Iw() {
  return aoj[877]??aok(877,5676,23);
 }
 public static string IX() {
  return aoj[878]??aok(878,5699,33);
 }
 public static string Ix() {
  return aoj[879]??aok(879,4335,36);
 }
 public static string IY() {
  return aoj[880]??aok(880,4371,17);
 }
 public static string Iy() {
  return aoj[881]??aok(881,4415,18);
 }
 public static string IZ() {
  return aoj[882]??aok(882,4433,25);
 }
 public static string Iz() {
  return aoj[883]??aok(883,4458,40);
 }
 public static string iA() {
  return aoj[884]??aok(884,4515,18);
 }
 public static string ia() {
  return aoj[885]??aok(885,4533,31);
 }
 public static string iB() {
  return aoj[886]??aok(886,4564,35);
 }
 public static string ib() {
  return aoj[887]??aok(887,4599,34);
 }
 public static string iC() {
  return aoj[888]??aok(888,4633,29);
 }
 public static string ic() {
  return aoj[889]??aok(889,4683,21);
 }
 public static string iD() {
  return aoj[890]??aok(890,4704,25);
 }
 public static string id() {
  return aoj[891]??aok(891,4888,16);
 }
 public static string iE() {
  return aoj[892]??aok(892,4904,35);
 }
 public static string ie() {
  return aoj[893]??aok(893,4961,23);
 }
 public static string iF() {
  return aoj[894]??aok(894,5063,43);
 }
 public static string @if() {
  return aoj[895]??aok(895,5106,27);
 }
 public static string iG() {
  return aoj[896]??aok(896,5151,23);
 }
 public static string ig() {
  return aoj[897]??aok(897,5174,27);
 }
 public static string iH() {
  return aoj[898]??aok(898,5201,32);
 }
 public static string ih() {
  return aoj[899]??aok(899,5233,38);
 }
 public static string iI() {
  return aoj[900]??aok(900,5271,37);
 }
 public static string ii() {
  return aoj[901]??aok(901,5308,23);
 }
 public static string iJ() {
  return aoj[902]??aok(902,5331,16);
 }
 public static string ij() {
  return aoj[903]??aok(903,5347,35);
 }
 public static string iK() {
  return aoj[904]??aok(904,5382,22);
 }
 public static string ik() {
  return aoj[905]??aok(905,4273,12);
 }
 public static string iL() {
  return aoj[906]??aok(906,4298,37);
 }
 public static string il() {
  return aoj[907]??aok(907,4498,17);
 }
 public static string iM() {
  return aoj[908]??aok(908,4662,21);
 }
 public static string im() {
  return aoj[909]??aok(909,4729,18);
 }
 public static string iN() {
  return aoj[910]??aok(910,4823,27);
 }
 public static string @in() {
  return aoj[911]??aok(911,4850,22);
 }
 public static string iO() {
  return aoj[912]??aok(912,4872,16);
 }
 public static string io() {
  return aoj[913]??aok(913,4939,22);
 }
 public static string iP() {
  return aoj[914]??aok(914,4984,41);
 }
 public static string ip() {
  return aoj[915]??aok(915,5025,38);
 }
 public static string iv() {
  return aoj[927]??aok(927,6485,16);
 }
 public static string iw() {
  return aoj[929]??aok(929,5732,12);
 }
 public static string JA() {
  return aoj[936]??aok(936,3507,16);
 }
 public static string Jd() {
  return aoj[943]??aok(943,2505,12);
 }
 public static string Je() {
  return aoj[945]??aok(945,8390,22);
 }
 public static string JF() {
  return aoj[946]??aok(946,8360,15);
 }
 public static string Jf() {
  return aoj[947]??aok(947,8375,15);
 }
 public static string JG() {
  return aoj[948]??aok(948,8412,58);
 }
 public static string Jg() {
  return aoj[949]??aok(949,8470,24);
 }
 public static string JH() {
  return aoj[950]??aok(950,5744,25);
 }
 public static string Jh() {
  return aoj[951]??aok(951,5769,31);
 }
 public static string JI() {
  return aoj[952]??aok(952,5800,28);
 }
 public static string Ji() {
  return aoj[953]??aok(953,5828,45);
 }
 public static string JJ() {
  return aoj[954]??aok(954,5873,36);
 }
 public static string Jj() {
  return aoj[955]??aok(955,5909,23);
 }
 public static string JK() {
  return aoj[956]??aok(956,5932,35);
 }
 public static string Jk() {
  return aoj[957]??aok(957,5967,88);
 }
 public static string JL() {
  return aoj[958]??aok(958,6055,44);
 }
 public static string Jl() {
  return aoj[959]??aok(959,6099,54);
 }
 public static string JM() {
  return aoj[960]??aok(960,6153,55);
 }
 public static string Jm() {
  return aoj[961]??aok(961,6208,31);
 }
 public static string JN() {
  return aoj[962]??aok(962,6239,20);
 }
 public static string Jn() {
  return aoj[963]??aok(963,6259,43);
 }
 public static string JO() {
  return aoj[964]??aok(964,6302,5);
 }
 public static string Jo() {
  return aoj[965]??aok(965,6307,9);
 }
 public static string JP() {
  return aoj[966]??aok(966,6316,2);
 }
 public static string Jp() {
  return aoj[967]??aok(967,6416,69);
 }
 public static string JQ() {
  return aoj[968]??aok(968,9867,23);
 }
 public static string Jq() {
  return aoj[969]??aok(969,9890,60);
 }
 public static string JR() {
  return aoj[970]??aok(970,9950,60);
 }
 public static string Jr() {
  return aoj[971]??aok(971,10010,39);
 }
 public static string JS() {
  return aoj[972]??aok(972,10049,26);
 }
 public static string Js() {
  return aoj[973]??aok(973,10183,15);
 }
 public static string JT() {
  return aoj[974]??aok(974,10198,15);
 }
 public static string KA() {
  return aoj[1040]??aok(1040,2517,27);
 }
 public static string kG() {
  return aoj[1104]??aok(1104,6501,10);
 }
 public static string kg() {
  return aoj[1105]??aok(1105,6511,3);
 }
 public static string kH() {
  return aoj[1106]??aok(1106,6514,2);
 }
 public static string kh() {
  return aoj[1107]??aok(1107,6516,35);
 }
 public static string kI() {
  return aoj[1108]??aok(1108,6551,22);
 }
 public static string ki() {
  return aoj[1109]??aok(1109,6573,14);
 }
 public static string kJ() {
  return aoj[1110]??aok(1110,6587,26);
 }
 public static string kj() {
  return aoj[1111]??aok(1111,6613,25);
 }
 public static string kK() {
  return aoj[1112]??aok(1112,6638,16);
 }
 public static string kk() {
  return aoj[1113]??aok(1113,6654,25);
 }
 public static string kL() {
  return aoj[1114]??aok(1114,6679,20);
 }
 public static string kl() {
  return aoj[1115]??aok(1115,6699,29);
 }
 public static string kM() {
  return aoj[1116]??aok(1116,6728,118);
 }
 public static string km() {
  return aoj[1117]??aok(1117,6846,25);
 }
 public static string kN() {
  return aoj[1118]??aok(1118,6871,28);
 }
 public static string kn() {
  return aoj[1119]??aok(1119,6899,33);
 }
 public static string kO() {
  return aoj[1120]??aok(1120,6932,9);
 }
 public static string ko() {
  return aoj[1121]??aok(1121,6941,55);
 }
 public static string kP() {
  return aoj[1122]??aok(1122,6996,39);
 }
 public static string kp() {
  return aoj[1123]??aok(1123,7035,41);
 }
 public static string kQ() {
  return aoj[1124]??aok(1124,7076,21);
 }
 public static string kq() {
  return aoj[1125]??aok(1125,7097,10);
 }
 public static string kR() {
  return aoj[1126]??aok(1126,7107,15);
 }
 public static string kr() {
  return aoj[1127]??aok(1127,7122,47);
 }
 public static string kS() {
  return aoj[1128]??aok(1128,7169,33);
 }
 public static string ks() {
  return aoj[1129]??aok(1129,7202,28);
 }
 public static string kT() {
  return aoj[1130]??aok(1130,7230,10);
 }
 public static string kt() {
  return aoj[1131]??aok(1131,7240,25);
 }
 public static string kU() {
  return aoj[1132]??aok(1132,7265,12);
 }
 public static string ku() {
  return aoj[1133]??aok(1133,7277,27);
 }
 public static string kV() {
  return aoj[1134]??aok(1134,7304,55);
 }
 public static string kv() {
  return aoj[1135]??aok(1135,7359,13);
 }
 public static string kW() {
  return aoj[1136]??aok(1136,7372,2);
 }
 public static string kw() {
  return aoj[1137]??aok(1137,7374,2);
 }
 public static string kX() {
  return aoj[1138]??aok(1138,7376,7);
 }
 public static string kx() {
  return aoj[1139]??aok(1139,7383,10);
 }
 public static string kY() {
  return aoj[1140]??aok(1140,7393,2);
 }
 public static string ky() {
  return aoj[1141]??aok(1141,7395,1);
 }
 public static string kZ() {
  return aoj[1142]??aok(1142,7396,9);
 }
 public static string kz() {
  return aoj[1143]??aok(1143,7405,5);
 }
 public static string LA() {
  return aoj[1144]??aok(1144,7410,11);
 }
 public static string La() {
  return aoj[1145]??aok(1145,7421,8);
 }
 public static string LB() {
  return aoj[1146]??aok(1146,7429,27);
 }
 public static string Lb() {
  return aoj[1147]??aok(1147,7456,10);
 }
 public static string LC() {
  return aoj[1148]??aok(1148,7466,2);
 }
 public static string Lc() {
  return aoj[1149]??aok(1149,7468,9);
 }
 public static string LD() {
  return aoj[1150]??aok(1150,7477,13);
 }
 public static string Ld() {
  return aoj[1151]??aok(1151,7490,7);
 }
 public static string LE() {
  return aoj[1152]??aok(1152,7497,13);
 }
 public static string Le() {
  return aoj[1153]??aok(1153,7510,6);
 }
 public static string LF() {
  return aoj[1154]??aok(1154,7516,6);
 }
 public static string Lf() {
  return aoj[1155]??aok(1155,7522,11);
 }
 public static string LG() {
  return aoj[1156]??aok(1156,7533,18);
 }
 public static string Lg() {
  return aoj[1157]??aok(1157,7551,19);
 }
 public static string LH() {
  return aoj[1158]??aok(1158,7570,21);
 }
 public static string Lh() {
  return aoj[1159]??aok(1159,7591,7);
 }
 public static string LI() {
  return aoj[1160]??aok(1160,7598,4);
 }
 public static string Li() {
  return aoj[1161]??aok(1161,7602,27);
 }
 public static string LJ() {
  return aoj[1162]??aok(1162,7629,27);
 }
 public static string Lj() {
  return aoj[1163]??aok(1163,7656,15);
 }
 public static string LK() {
  return aoj[1164]??aok(1164,7671,13);
 }
 public static string Lk() {
  return aoj[1165]??aok(1165,7684,2);
 }
 public static string LL() {
  return aoj[1166]??aok(1166,7686,26);
 }
 public static string Ll() {
  return aoj[1167]??aok(1167,7712,2);
 }
 public static string LM() {
  return aoj[1168]??aok(1168,7714,3);
 }
 public static string Lm() {
  return aoj[1169]??aok(1169,7717,13);
 }
 public static string LN() {
  return aoj[1170]??aok(1170,7730,10);
 }
 public static string Ln() {
  return aoj[1171]??aok(1171,7740,28);
 }
 public static string LO() {
  return aoj[1172]??aok(1172,7768,29);
 }
 public static string Lo() {
  return aoj[1173]??aok(1173,7797,30);
 }
 public static string LP() {
  return aoj[1174]??aok(1174,7829,1);
 }
 public static string Lp() {
  return aoj[1175]??aok(1175,7828,1);
 }
 public static string LQ() {
  return aoj[1176]??aok(1176,7830,17);
 }
 public static string Lq() {
  return aoj[1177]??aok(1177,7847,10);
 }
 public static string LR() {
  return aoj[1178]??aok(1178,7857,4);
 }
 public static string Lr() {
  return aoj[1179]??aok(1179,7861,22);
 }
 public static string LS() {
  return aoj[1180]??aok(1180,7883,21);
 }
 public static string Ls() {
  return aoj[1181]??aok(1181,7904,24);
 }
 public static string LT() {
  return aoj[1182]??aok(1182,7928,27);
 }
 public static string Lt() {
  return aoj[1183]??aok(1183,7955,29);
 }
 public static string LU() {
  return aoj[1184]??aok(1184,7984,27);
 }
 public static string Lu() {
  return aoj[1185]??aok(1185,8011,24);
 }
 public static string LV() {
  return aoj[1186]??aok(1186,8035,31);
 }
 public static string Lv() {
  return aoj[1187]??aok(1187,8066,24);
 }
 public static string LW() {
  return aoj[1188]??aok(1188,8090,24);
 }
 public static string Lw() {
  return aoj[1189]??aok(1189,8114,21);
 }
 public static string LX() {
  return aoj[1190]??aok(1190,8135,27);
 }
 public static string Lx() {
  return aoj[1191]??aok(1191,8162,28);
 }
 public static string LY() {
  return aoj[1192]??aok(1192,3523,15);
 }
 public static string Ly() {
  return aoj[1193]??aok(1193,3538,8);
 }
 public static string LZ() {
  return aoj[1194]??aok(1194,3546,8);
 }
 public static string Lz() {
  return aoj[1195]??aok(1195,3554,23);
 }
 public static string lA() {
  return aoj[1196]??aok(1196,3577,52);
 }
 public static string la() {
  return aoj[1197]??aok(1197,3629,50);
 }
 public static string lB() {
  return aoj[1198]??aok(1198,3679,93);
 }
 public static string lb() {
  return aoj[1199]??aok(1199,2544,7);
 }
 public static string lC() {
  return aoj[1200]??aok(1200,3772,56);
 }
 public static string lc() {
  return aoj[1201]??aok(1201,3828,28);
 }
 public static string lD() {
  return aoj[1202]??aok(1202,3856,27);
 }
 public static string ld() {
  return aoj[1203]??aok(1203,2551,7);
 }
 public static string lE() {
  return aoj[1204]??aok(1204,2558,20);
 }
 public static string le() {
  return aoj[1205]??aok(1205,2578,10);
 }
 public static string lF() {
  return aoj[1206]??aok(1206,2588,6);
 }
 public static string lf() {
  return aoj[1207]??aok(1207,2594,6);
 }
 public static string lG() {
  return aoj[1208]??aok(1208,2600,6);
 }
 public static string lg() {
  return aoj[1209]??aok(1209,2606,13);
 }
 public static string lH() {
  return aoj[1210]??aok(1210,2619,12);
 }
 public static string lh() {
  return aoj[1211]??aok(1211,2631,23);
 }
 public static string lI() {
  return aoj[1212]??aok(1212,2654,7);
 }
 public static string li() {
  return aoj[1213]??aok(1213,2661,7);
 }
 public static string lJ() {
  return aoj[1214]??aok(1214,2668,7);
 }
 public static string lj() {
  return aoj[1215]??aok(1215,2675,13);
 }
 public static string lK() {
  return aoj[1216]??aok(1216,2688,44);
 }
 public static string lk() {
  return aoj[1217]??aok(1217,2732,10);
 }
 public static string lL() {
  return aoj[1218]??aok(1218,2742,3);
 }
 public static string ll() {
  return aoj[1219]??aok(1219,2745,5);
 }
 public static string lM() {
  return aoj[1220]??aok(1220,2750,7);
 }
 public static string lm() {
  return aoj[1221]??aok(1221,2757,4);
 }
 public static string lN() {
  return aoj[1222]??aok(1222,2761,3);
 }
 public static string ln() {
  return aoj[1223]??aok(1223,2764,5);
 }
 public static string lO() {
  return aoj[1224]??aok(1224,2769,4);
 }
 public static string lo() {
  return aoj[1225]??aok(1225,2773,8);
 }
 public static string lP() {
  return aoj[1226]??aok(1226,2781,15);
 }
 public static string lp() {
  return aoj[1227]??aok(1227,2796,21);
 }
 public static string lQ() {
  return aoj[1228]??aok(1228,2817,19);
 }
 public static string lq() {
  return aoj[1229]??aok(1229,2836,55);
 }
 public static string lR() {
  return aoj[1230]??aok(1230,2891,23);
 }
 public static string lr() {
  return aoj[1231]??aok(1231,2914,35);
 }
 public static string lS() {
  return aoj[1232]??aok(1232,2949,17);
 }
 public static string ls() {
  return aoj[1233]??aok(1233,2966,1);
 }
 public static string lT() {
  return aoj[1234]??aok(1234,2967,12);
 }
 public static string lt() {
  return aoj[1235]??aok(1235,2979,31);
 }
 public static string lU() {
  return aoj[1236]??aok(1236,3010,26);
 }
 public static string lu() {
  return aoj[1237]??aok(1237,3036,16);
 }
 public static string lV() {
  return aoj[1238]??aok(1238,3052,11);
 }
 public static string lv() {
  return aoj[1239]??aok(1239,3063,20);
 }
 public static string lW() {
  return aoj[1240]??aok(1240,3083,49);
 }
 public static string lw() {
  return aoj[1241]??aok(1241,3132,18);
 }
 public static string lX() {
  return aoj[1242]??aok(1242,3150,13);
 }
 public static string lx() {
  return aoj[1243]??aok(1243,3163,23);
 }
 public static string lY() {
  return aoj[1244]??aok(1244,3186,18);
 }
 public static string ly() {
  return aoj[1245]??aok(1245,3204,5);
 }
 public static string lZ() {
  return aoj[1246]??aok(1246,3209,21);
 }
 public static string lz() {
  return aoj[1247]??aok(1247,3230,23);
 }
 public static string MA() {
  return aoj[1248]??aok(1248,3253,28);
 }
 public static string Ma() {
  return aoj[1249]??aok(1249,3281,27);
 }
 public static string MB() {
  return aoj[1250]??aok(1250,3308,29);
 }
 public static string Mb() {
  return aoj[1251]??aok(1251,9708,22);
 }
 public static string MC() {
  return aoj[1252]??aok(1252,9761,53);
 }
 public static string Mc() {
  return aoj[1253]??aok(1253,9814,53);
 }
 public static string MD() {
  return aoj[1254]??aok(1254,9742,6);
 }
 public static string Md() {
  return aoj[1255]??aok(1255,15478,19);
 }
 public static string MU() {
  return aoj[1288]??aok(1288,15497,9);
 }
 public static string Mu() {
  return aoj[1289]??aok(1289,15506,14);
 }
 public static string mI() {
  return aoj[1316]??aok(1316,15520,17);
 }
 public static string mM() {
  return aoj[1324]??aok(1324,15537,46);
 }
 public static string mO() {
  return aoj[1328]??aok(1328,15583,30);
 }
 public static string mo() {
  return aoj[1329]??aok(1329,15613,59);
 }
 public static string mP() {
  return aoj[1330]??aok(1330,15672,48);
 }
 public static string mp() {
  return aoj[1331]??aok(1331,15720,16);
 }
 public static string mQ() {
  return aoj[1332]??aok(1332,15736,16);
 }
 public static string mq() {
  return aoj[1333]??aok(1333,15752,92);
 }
 public static string mR() {
  return aoj[1334]??aok(1334,15844,26);
 }
 public static string mr() {
  return aoj[1335]??aok(1335,15870,31);
 }
 public static string mS() {
  return aoj[1336]??aok(1336,15901,42);
 }
 public static string ms() {
  return aoj[1337]??aok(1337,15943,24);
 }
 public static string mT() {
  return aoj[1338]??aok(1338,15967,49);
 }
 public static string mt() {
  return aoj[1339]??aok(1339,16016,39);
 }
 public static string mU() {
  return aoj[1340]??aok(1340,16055,79);
 }
 public static string mu() {
  return aoj[1341]??aok(1341,16134,42);
 }
 public static string mV() {
  return aoj[1342]??aok(1342,16176,12);
 }
 public static string mv() {
  return aoj[1343]??aok(1343,16188,83);
 }
 public static string mW() {
  return aoj[1344]??aok(1344,16271,20);
 }
 public static string mw() {
  return aoj[1345]??aok(1345,16291,20);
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
  return aoj[1349]??aok(1349,16311,25);
 }
 public static string mZ() {
  return aoj[1350]??aok(1350,16336,25);
 }
 public static string mz() {
  return aoj[1351]??aok(1351,16361,3);
 }
 public static string NA() {
  return aoj[1352]??aok(1352,117,12);
 }
 public static string Na() {
  return aoj[1353]??aok(1353,16364,42);
 }
 public static string NB() {
  return aoj[1354]??aok(1354,16406,3);
 }
 public static string Nb() {
  return aoj[1355]??aok(1355,129,12);
 }
 public static string NC() {
  return aoj[1356]??aok(1356,16409,29);
 }
 public static string Nc() {
  return aoj[1357]??aok(1357,141,12);
 }
 public static string ND() {
  return aoj[1358]??aok(1358,16438,26);
 }
 public static string Nd() {
  return aoj[1359]??aok(1359,16464,3);
 }
 public static string NE() {
  return aoj[1360]??aok(1360,153,12);
 }
 public static string Ne() {
  return aoj[1361]??aok(1361,16467,34);
 }
 public static string NF() {
  return aoj[1362]??aok(1362,165,11);
 }
 public static string Nf() {
  return aoj[1363]??aok(1363,16501,23);
 }
 public static string NG() {
  return aoj[1364]??aok(1364,16524,3);
 }
 public static string Ng() {
  return aoj[1365]??aok(1365,176,12);
 }
 public static string NH() {
  return aoj[1366]??aok(1366,16527,26);
 }
 public static string Nh() {
  return aoj[1367]??aok(1367,16553,3);
 }
 public static string NI() {
  return aoj[1368]??aok(1368,188,12);
 }
 public static string Ni() {
  return aoj[1369]??aok(1369,16556,30);
 }
 public static string NJ() {
  return aoj[1370]??aok(1370,16586,3);
 }
 public static string Nj() {
  return aoj[1371]??aok(1371,16589,30);
 }
 public static string NK() {
  return aoj[1372]??aok(1372,16619,3);
 }
 public static string Nk() {
  return aoj[1373]??aok(1373,16622,3);
 }
 public static string NL() {
  return aoj[1374]??aok(1374,16625,19);
 }
 public static string Nl() {
  return aoj[1375]??aok(1375,16644,16);
 }
 public static string NM() {
  return aoj[1376]??aok(1376,16660,3);
 }
 public static string Nm() {
  return aoj[1377]??aok(1377,16663,18);
 }
 public static string NN() {
  return aoj[1378]??aok(1378,16681,47);
 }
 public static string Nn() {
  return aoj[1379]??aok(1379,16728,4);
 }
 public static string NO() {
  return aoj[1380]??aok(1380,16732,27);
 }
 public static string No() {
  return aoj[1381]??aok(1381,16759,24);
 }
 public static string NP() {
  return aoj[1382]??aok(1382,16783,22);
 }
 public static string Np() {
  return aoj[1383]??aok(1383,16805,25);
 }
 public static string NQ() {
  return aoj[1384]??aok(1384,16830,30);
 }
 public static string Nq() {
  return aoj[1385]??aok(1385,16860,22);
 }
 public static string NR() {
  return aoj[1386]??aok(1386,16882,23);
 }
 public static string Nr() {
  return aoj[1387]??aok(1387,16905,28);
 }
 public static string NS() {
  return aoj[1388]??aok(1388,16933,23);
 }
 public static string Ns() {
  return aoj[1389]??aok(1389,16956,29);
 }
 public static string NT() {
  return aoj[1390]??aok(1390,16985,22);
 }
 public static string Nt() {
  return aoj[1391]??aok(1391,17007,28);
 }
 public static string NU() {
  return aoj[1392]??aok(1392,17035,14);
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
  return aoj[1406]??aok(1406,17049,18);
 }
 public static string nb() {
  return aoj[1407]??aok(1407,17067,6);
 }
 public static string nC() {
  return aoj[1408]??aok(1408,17073,26);
 }
 public static string nc() {
  return aoj[1409]??aok(1409,17099,9);
 }
 public static string nD() {
  return aoj[1410]??aok(1410,17108,9);
 }
 public static string nd() {
  return aoj[1411]??aok(1411,17117,8);
 }
 public static string nE() {
  return aoj[1412]??aok(1412,17125,4);
 }
 public static string ne() {
  return aoj[1413]??aok(1413,17129,8);
 }
 public static string nF() {
  return aoj[1414]??aok(1414,17137,47);
 }
 public static string nf() {
  return aoj[1415]??aok(1415,17184,21);
 }
 public static string nG() {
  return aoj[1416]??aok(1416,17205,9);
 }
 public static string ng() {
  return aoj[1417]??aok(1417,17214,22);
 }
 public static string nH() {
  return aoj[1418]??aok(1418,17236,38);
 }
 public static string nh() {
  return aoj[1419]??aok(1419,17274,18);
 }
 public static string Ov() {
  return aoj[1499]??aok(1499,17292,6);
 }
 public static string OW() {
  return aoj[1500]??aok(1500,17298,12);
 }
 public static string Ow() {
  return aoj[1501]??aok(1501,17310,10);
 }
 public static string OX() {
  return aoj[1502]??aok(1502,17320,25);
 }
 public static string Ox() {
  return aoj[1503]??aok(1503,17345,15);
 }
 public static string OY() {
  return aoj[1504]??aok(1504,17360,31);
 }
 public static string Oy() {
  return aoj[1505]??aok(1505,17391,31);
 }
 public static string OZ() {
  return aoj[1506]??aok(1506,17422,31);
 }
 public static string Oz() {
  return aoj[1507]??aok(1507,17453,31);
 }
 public static string oA() {
  return aoj[1508]??aok(1508,17484,30);
 }
 public static string oa() {
  return aoj[1509]??aok(1509,17514,35);
 }
 public static string oB() {
  return aoj[1510]??aok(1510,17549,51);
 }
 public static string ob() {
  return aoj[1511]??aok(1511,17600,69);
 }
 public static string oC() {
  return aoj[1512]??aok(1512,17669,6);
 }
 public static string oc() {
  return aoj[1513]??aok(1513,17675,31);
 }
 public static string oD() {
  return aoj[1514]??aok(1514,17706,24);
 }
 public static string od() {
  return aoj[1515]??aok(1515,17730,8);
 }
 public static string oE() {
  return aoj[1516]??aok(1516,17738,10);
 }
 public static string oe() {
  return aoj[1517]??aok(1517,17748,22);
 }
 public static string oF() {
  return aoj[1518]??aok(1518,17770,24);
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
 public static string QZ() {
  return aoj[1714]??aok(1714,8494,20);
 }
 public static string qa() {
  return aoj[1717]??aok(1717,9113,18);
 }
 public static string qB() {
  return aoj[1718]??aok(1718,9552,8);
 }
 public static string qb() {
  return aoj[1719]??aok(1719,9560,8);
 }
 public static string qC() {
  return aoj[1720]??aok(1720,4747,16);
 }
 public static string qc() {
  return aoj[1721]??aok(1721,6318,12);
 }
 public static string qD() {
  return aoj[1722]??aok(1722,6330,8);
 }
 public static string qd() {
  return aoj[1723]??aok(1723,6338,16);
 }
 public static string qE() {
  return aoj[1724]??aok(1724,6369,47);
 }
 public static string qe() {
  return aoj[1725]??aok(1725,6354,15);
 }
 public static string qg() {
  return aoj[1729]??aok(1729,17794,20);
 }
 public static string qH() {
  return aoj[1730]??aok(1730,17814,9);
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
