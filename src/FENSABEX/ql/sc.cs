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
  return aoj[0]??aok(0,0,12);
 }
 public static string a() {
  return aoj[1]??aok(1,12,12);
 }
 public static string B() {
  return aoj[2]??aok(2,24,12);
 }
 public static string b() {
  return aoj[3]??aok(3,36,2);
 }
 public static string C() {
  return aoj[4]??aok(4,38,14);
 }
 public static string c() {
  return aoj[5]??aok(5,52,17);
 }
 public static string D() {
  return aoj[6]??aok(6,69,42);
 }
 public static string d() {
  return aoj[7]??aok(7,111,59);
 }
 public static string E() {
  return aoj[8]??aok(8,170,2);
 }
 public static string e() {
  return aoj[9]??aok(9,172,31);
 }
 public static string F() {
  return aoj[10]??aok(10,203,42);
 }
 public static string f() {
  return aoj[11]??aok(11,245,10);
 }
 public static string G() {
  return aoj[12]??aok(12,255,49);
 }
 public static string g() {
  return aoj[13]??aok(13,304,52);
 }
 public static string H() {
  return aoj[14]??aok(14,356,9);
 }
 public static string h() {
  return aoj[15]??aok(15,365,35);
 }
 public static string I() {
  return aoj[16]??aok(16,400,5);
 }
 public static string i() {
  return aoj[17]??aok(17,405,6);
 }
 public static string J() {
  return aoj[18]??aok(18,411,0);
 }
 public static string j() {
  return aoj[19]??aok(19,411,6);
 }
 public static string K() {
  return aoj[20]??aok(20,417,13);
 }
 public static string k() {
  return aoj[21]??aok(21,430,2);
 }
 public static string L() {
  return aoj[22]??aok(22,432,20);
 }
 public static string l() {
  return aoj[23]??aok(23,452,1);
 }
 public static string M() {
  return aoj[24]??aok(24,453,12);
 }
 public static string m() {
  return aoj[25]??aok(25,465,14);
 }
 public static string N() {
  return aoj[26]??aok(26,479,1);
 }
 public static string n() {
  return aoj[27]??aok(27,480,6);
 }
 public static string O() {
  return aoj[28]??aok(28,486,12);
 }
 public static string o() {
  return aoj[29]??aok(29,498,17);
 }
 public static string P() {
  return aoj[30]??aok(30,515,3);
 }
 public static string p() {
  return aoj[31]??aok(31,518,5);
 }
 public static string Q() {
  return aoj[32]??aok(32,523,3);
 }
 public static string q() {
  return aoj[33]??aok(33,526,4);
 }
 public static string R() {
  return aoj[34]??aok(34,530,9);
 }
 public static string r() {
  return aoj[35]??aok(35,539,19);
 }
 public static string S() {
  return aoj[36]??aok(36,558,16);
 }
 public static string s() {
  return aoj[37]??aok(37,574,13);
 }
 public static string T() {
  return aoj[38]??aok(38,587,20);
 }
 public static string t() {
  return aoj[39]??aok(39,607,22);
 }
 public static string U() {
  return aoj[40]??aok(40,629,20);
 }
 public static string u() {
  return aoj[41]??aok(41,649,21);
 }
 public static string V() {
  return aoj[42]??aok(42,670,21);
 }
 public static string v() {
  return aoj[43]??aok(43,691,1);
 }
 public static string W() {
  return aoj[44]??aok(44,692,33);
 }
 public static string w() {
  return aoj[45]??aok(45,725,5);
 }
 public static string X() {
  return aoj[46]??aok(46,730,10);
 }
 public static string x() {
  return aoj[47]??aok(47,740,21);
 }
 public static string Y() {
  return aoj[48]??aok(48,761,24);
 }
 public static string y() {
  return aoj[49]??aok(49,785,45);
 }
 public static string Z() {
  return aoj[50]??aok(50,830,11);
 }
 public static string z() {
  return aoj[51]??aok(51,841,25);
 }
 public static string aA() {
  return aoj[52]??aok(52,866,15);
 }
 public static string aa() {
  return aoj[53]??aok(53,881,36);
 }
 public static string aB() {
  return aoj[54]??aok(54,917,8);
 }
 public static string ab() {
  return aoj[55]??aok(55,925,4);
 }
 public static string aC() {
  return aoj[56]??aok(56,929,10);
 }
 public static string ac() {
  return aoj[57]??aok(57,939,18);
 }
 public static string aD() {
  return aoj[58]??aok(58,957,30);
 }
 public static string ad() {
  return aoj[59]??aok(59,987,12);
 }
 public static string aE() {
  return aoj[60]??aok(60,999,48);
 }
 public static string ae() {
  return aoj[61]??aok(61,1047,10);
 }
 public static string aF() {
  return aoj[62]??aok(62,1057,23);
 }
 public static string af() {
  return aoj[63]??aok(63,1080,1);
 }
 public static string aG() {
  return aoj[64]??aok(64,1081,6);
 }
 public static string ag() {
  return aoj[65]??aok(65,1087,31);
 }
 public static string aH() {
  return aoj[66]??aok(66,1118,49);
 }
 public static string ah() {
  return aoj[67]??aok(67,1167,18);
 }
 public static string aI() {
  return aoj[68]??aok(68,1185,32);
 }
 public static string ai() {
  return aoj[69]??aok(69,1217,4);
 }
 public static string aJ() {
  return aoj[70]??aok(70,1221,11);
 }
 public static string aj() {
  return aoj[71]??aok(71,1232,16);
 }
 public static string aK() {
  return aoj[72]??aok(72,1248,9);
 }
 public static string ak() {
  return aoj[73]??aok(73,1257,14);
 }
 public static string aL() {
  return aoj[74]??aok(74,1271,10);
 }
 public static string al() {
  return aoj[75]??aok(75,1281,20);
 }
 public static string aM() {
  return aoj[76]??aok(76,1301,6);
 }
 public static string am() {
  return aoj[77]??aok(77,1307,43);
 }
 public static string aN() {
  return aoj[78]??aok(78,1350,48);
 }
 public static string an() {
  return aoj[79]??aok(79,1398,26);
 }
 public static string aO() {
  return aoj[80]??aok(80,1424,26);
 }
 public static string ao() {
  return aoj[81]??aok(81,1450,21);
 }
 public static string aP() {
  return aoj[82]??aok(82,1471,31);
 }
 public static string ap() {
  return aoj[83]??aok(83,1502,6);
 }
 public static string aQ() {
  return aoj[84]??aok(84,1508,15);
 }
 public static string aq() {
  return aoj[85]??aok(85,1523,21);
 }
 public static string aR() {
  return aoj[86]??aok(86,1544,14);
 }
 public static string ar() {
  return aoj[87]??aok(87,1558,47);
 }
 public static string aS() {
  return aoj[88]??aok(88,1605,40);
 }
 public static string @as() {
  return aoj[89]??aok(89,1645,38);
 }
 public static string aT() {
  return aoj[90]??aok(90,1683,7);
 }
 public static string at() {
  return aoj[91]??aok(91,1690,16);
 }
 public static string aU() {
  return aoj[92]??aok(92,1706,35);
 }
 public static string au() {
  return aoj[93]??aok(93,1741,20);
 }
 public static string aV() {
  return aoj[94]??aok(94,1761,18);
 }
 public static string av() {
  return aoj[95]??aok(95,1779,7);
 }
 public static string aW() {
  return aoj[96]??aok(96,1786,13);
 }
 public static string aw() {
  return aoj[97]??aok(97,1799,16);
 }
 public static string aX() {
  return aoj[98]??aok(98,1815,10);
 }
 public static string ax() {
  return aoj[99]??aok(99,1825,10);
 }
 public static string aY() {
  return aoj[100]??aok(100,1835,10);
 }
 public static string ay() {
  return aoj[101]??aok(101,1845,10);
 }
 public static string aZ() {
  return aoj[102]??aok(102,1855,27);
 }
 public static string az() {
  return aoj[103]??aok(103,1882,24);
 }
 public static string BA() {
  return aoj[104]??aok(104,1906,23);
 }
 public static string Ba() {
  return aoj[105]??aok(105,1929,17);
 }
 public static string BB() {
  return aoj[106]??aok(106,1946,24);
 }
 public static string Bb() {
  return aoj[107]??aok(107,1970,18);
 }
 public static string BC() {
  return aoj[108]??aok(108,1988,27);
 }
 public static string Bc() {
  return aoj[109]??aok(109,2015,1);
 }
 public static string BD() {
  return aoj[110]??aok(110,2016,48);
 }
 public static string Bd() {
  return aoj[111]??aok(111,2064,9);
 }
 public static string BE() {
  return aoj[112]??aok(112,2073,41);
 }
 public static string Be() {
  return aoj[113]??aok(113,2114,8);
 }
 public static string BF() {
  return aoj[114]??aok(114,2122,3);
 }
 public static string Bf() {
  return aoj[115]??aok(115,2125,37);
 }
 public static string BG() {
  return aoj[116]??aok(116,2162,20);
 }
 public static string Bg() {
  return aoj[117]??aok(117,2182,5);
 }
 public static string BH() {
  return aoj[118]??aok(118,2187,5);
 }
 public static string Bh() {
  return aoj[119]??aok(119,2192,22);
 }
 public static string BI() {
  return aoj[120]??aok(120,2214,18);
 }
 public static string Bi() {
  return aoj[121]??aok(121,2232,43);
 }
 public static string BJ() {
  return aoj[122]??aok(122,2275,40);
 }
 public static string Bj() {
  return aoj[123]??aok(123,2315,6);
 }
 public static string BK() {
  return aoj[124]??aok(124,2321,31);
 }
 public static string Bk() {
  return aoj[125]??aok(125,2352,28);
 }
 public static string BL() {
  return aoj[126]??aok(126,2380,7);
 }
 public static string Bl() {
  return aoj[127]??aok(127,2387,34);
 }
 public static string BM() {
  return aoj[128]??aok(128,2421,37);
 }
 public static string Bm() {
  return aoj[129]??aok(129,2458,52);
 }
 public static string BN() {
  return aoj[130]??aok(130,2510,11);
 }
 public static string Bn() {
  return aoj[131]??aok(131,2521,13);
 }
 public static string BO() {
  return aoj[132]??aok(132,2534,8);
 }
 public static string Bo() {
  return aoj[133]??aok(133,2542,30);
 }
 public static string BP() {
  return aoj[134]??aok(134,2572,35);
 }
 public static string Bp() {
  return aoj[135]??aok(135,2607,11);
 }
 public static string BQ() {
  return aoj[136]??aok(136,2618,44);
 }
 public static string Bq() {
  return aoj[137]??aok(137,2662,13);
 }
 public static string BR() {
  return aoj[138]??aok(138,2675,13);
 }
 public static string Br() {
  return aoj[139]??aok(139,2688,34);
 }
 public static string BS() {
  return aoj[140]??aok(140,2722,8);
 }
 public static string Bs() {
  return aoj[141]??aok(141,2730,32);
 }
 public static string BT() {
  return aoj[142]??aok(142,2762,19);
 }
 public static string Bt() {
  return aoj[143]??aok(143,2781,27);
 }
 public static string BU() {
  return aoj[144]??aok(144,2808,55);
 }
 public static string Bu() {
  return aoj[145]??aok(145,2863,7);
 }
 public static string BV() {
  return aoj[146]??aok(146,2870,7);
 }
 public static string Bv() {
  return aoj[147]??aok(147,2877,12);
 }
 public static string BW() {
  return aoj[148]??aok(148,2889,6);
 }
 public static string Bw() {
  return aoj[149]??aok(149,2895,2);
 }
 public static string BX() {
  return aoj[150]??aok(150,2897,9);
 }
 public static string Bx() {
  return aoj[151]??aok(151,2906,2);
 }
 public static string BY() {
  return aoj[152]??aok(152,2908,2);
 }
 public static string By() {
  return aoj[153]??aok(153,2910,7);
 }
 public static string BZ() {
  return aoj[154]??aok(154,2917,3);
 }
 public static string Bz() {
  return aoj[155]??aok(155,2920,6);
 }
 public static string bA() {
  return aoj[156]??aok(156,2926,2);
 }
 public static string ba() {
  return aoj[157]??aok(157,2928,7);
 }
 public static string bB() {
  return aoj[158]??aok(158,2935,3);
 }
 public static string bb() {
  return aoj[159]??aok(159,2938,3);
 }
 public static string bC() {
  return aoj[160]??aok(160,2941,6);
 }
 public static string bc() {
  return aoj[161]??aok(161,2947,2);
 }
 public static string bD() {
  return aoj[162]??aok(162,2949,5);
 }
 public static string bd() {
  return aoj[163]??aok(163,2954,7);
 }
 public static string bE() {
  return aoj[164]??aok(164,2961,3);
 }
 public static string be() {
  return aoj[165]??aok(165,2964,19);
 }
 public static string bF() {
  return aoj[166]??aok(166,2983,3);
 }
 public static string bf() {
  return aoj[167]??aok(167,2986,22);
 }
 public static string bG() {
  return aoj[168]??aok(168,3008,21);
 }
 public static string bg() {
  return aoj[169]??aok(169,3029,15);
 }
 public static string bH() {
  return aoj[170]??aok(170,3044,16);
 }
 public static string bh() {
  return aoj[171]??aok(171,3060,17);
 }
 public static string bI() {
  return aoj[172]??aok(172,3077,7);
 }
 public static string bi() {
  return aoj[173]??aok(173,3084,18);
 }
 public static string bJ() {
  return aoj[174]??aok(174,3102,7);
 }
 public static string bj() {
  return aoj[175]??aok(175,3109,14);
 }
 public static string bK() {
  return aoj[176]??aok(176,3123,17);
 }
 public static string bk() {
  return aoj[177]??aok(177,3140,33);
 }
 public static string bL() {
  return aoj[178]??aok(178,3173,24);
 }
 public static string bl() {
  return aoj[179]??aok(179,3197,2);
 }
 public static string bM() {
  return aoj[180]??aok(180,3199,2);
 }
 public static string bm() {
  return aoj[181]??aok(181,3201,15);
 }
 public static string bN() {
  return aoj[182]??aok(182,3216,12);
 }
 public static string bn() {
  return aoj[183]??aok(183,3228,5);
 }
 public static string bO() {
  return aoj[184]??aok(184,3233,15);
 }
 public static string bo() {
  return aoj[185]??aok(185,3248,26);
 }
 public static string bP() {
  return aoj[186]??aok(186,3274,6);
 }
 public static string bp() {
  return aoj[187]??aok(187,3280,4);
 }
 public static string bQ() {
  return aoj[188]??aok(188,3284,38);
 }
 public static string bq() {
  return aoj[189]??aok(189,3322,4);
 }
 public static string bR() {
  return aoj[190]??aok(190,3326,3);
 }
 public static string br() {
  return aoj[191]??aok(191,3329,19);
 }
 public static string bS() {
  return aoj[192]??aok(192,3348,17);
 }
 public static string bs() {
  return aoj[193]??aok(193,3365,22);
 }
 public static string bT() {
  return aoj[194]??aok(194,3387,8);
 }
 public static string bt() {
  return aoj[195]??aok(195,3395,17);
 }
 public static string bU() {
  return aoj[196]??aok(196,3412,9);
 }
 public static string bu() {
  return aoj[197]??aok(197,3421,20);
 }
 public static string bV() {
  return aoj[198]??aok(198,3441,53);
 }
 public static string bv() {
  return aoj[199]??aok(199,3494,19);
 }
 public static string bW() {
  return aoj[200]??aok(200,3513,99);
 }
 public static string bw() {
  return aoj[201]??aok(201,3612,27);
 }
 public static string bX() {
  return aoj[202]??aok(202,3639,9);
 }
 public static string bx() {
  return aoj[203]??aok(203,3648,7);
 }
 public static string bY() {
  return aoj[204]??aok(204,3655,6);
 }
 public static string by() {
  return aoj[205]??aok(205,3661,28);
 }
 public static string bZ() {
  return aoj[206]??aok(206,3689,28);
 }
 public static string bz() {
  return aoj[207]??aok(207,3717,53);
 }
 public static string CA() {
  return aoj[208]??aok(208,3770,26);
 }
 public static string Ca() {
  return aoj[209]??aok(209,3796,51);
 }
 public static string CB() {
  return aoj[210]??aok(210,3847,37);
 }
 public static string Cb() {
  return aoj[211]??aok(211,3884,18);
 }
 public static string CC() {
  return aoj[212]??aok(212,3902,5);
 }
 public static string Cc() {
  return aoj[213]??aok(213,3907,20);
 }
 public static string CD() {
  return aoj[214]??aok(214,3927,32);
 }
 public static string Cd() {
  return aoj[215]??aok(215,3959,27);
 }
 public static string CE() {
  return aoj[216]??aok(216,3986,3);
 }
 public static string Ce() {
  return aoj[217]??aok(217,3989,21);
 }
 public static string CF() {
  return aoj[218]??aok(218,4010,26);
 }
 public static string Cf() {
  return aoj[219]??aok(219,4036,25);
 }
 public static string CG() {
  return aoj[220]??aok(220,4061,7);
 }
 public static string Cg() {
  return aoj[221]??aok(221,4068,27);
 }
 public static string CH() {
  return aoj[222]??aok(222,4095,27);
 }
 public static string Ch() {
  return aoj[223]??aok(223,4122,8);
 }
 public static string CI() {
  return aoj[224]??aok(224,4130,29);
 }
 public static string Ci() {
  return aoj[225]??aok(225,4159,15);
 }
 public static string CJ() {
  return aoj[226]??aok(226,4174,201);
 }
 public static string Cj() {
  return aoj[227]??aok(227,4375,20);
 }
 public static string CK() {
  return aoj[228]??aok(228,4395,31);
 }
 public static string Ck() {
  return aoj[229]??aok(229,4426,34);
 }
 public static string CL() {
  return aoj[230]??aok(230,4460,14);
 }
 public static string Cl() {
  return aoj[231]??aok(231,4474,36);
 }
 public static string CM() {
  return aoj[232]??aok(232,4510,25);
 }
 public static string Cm() {
  return aoj[233]??aok(233,4535,28);
 }
 public static string CN() {
  return aoj[234]??aok(234,4563,40);
 }
 public static string Cn() {
  return aoj[235]??aok(235,4603,24);
 }
 public static string CO() {
  return aoj[236]??aok(236,4627,15);
 }
 public static string Co() {
  return aoj[237]??aok(237,4642,49);
 }
 public static string CP() {
  return aoj[238]??aok(238,4691,15);
 }
 public static string Cp() {
  return aoj[239]??aok(239,4706,5);
 }
 public static string CQ() {
  return aoj[240]??aok(240,4711,6);
 }
 public static string Cq() {
  return aoj[241]??aok(241,4717,43);
 }
 public static string CR() {
  return aoj[242]??aok(242,4760,29);
 }
 public static string Cr() {
  return aoj[243]??aok(243,4789,22);
 }
 public static string CS() {
  return aoj[244]??aok(244,4811,17);
 }
 public static string Cs() {
  return aoj[245]??aok(245,4828,43);
 }
 public static string CT() {
  return aoj[246]??aok(246,4871,30);
 }
 public static string Ct() {
  return aoj[247]??aok(247,4901,40);
 }
 public static string CU() {
  return aoj[248]??aok(248,4941,59);
 }
 public static string Cu() {
  return aoj[249]??aok(249,5000,12);
 }
 public static string CV() {
  return aoj[250]??aok(250,5012,9);
 }
 public static string Cv() {
  return aoj[251]??aok(251,5021,9);
 }
 public static string CW() {
  return aoj[252]??aok(252,5030,7);
 }
 public static string Cw() {
  return aoj[253]??aok(253,5037,25);
 }
 public static string CX() {
  return aoj[254]??aok(254,5062,38);
 }
 public static string Cx() {
  return aoj[255]??aok(255,5100,19);
 }
 public static string CY() {
  return aoj[256]??aok(256,5119,39);
 }
 public static string Cy() {
  return aoj[257]??aok(257,5158,38);
 }
 public static string CZ() {
  return aoj[258]??aok(258,5196,18);
 }
 public static string Cz() {
  return aoj[259]??aok(259,5214,24);
 }
 public static string cA() {
  return aoj[260]??aok(260,5238,31);
 }
 public static string ca() {
  return aoj[261]??aok(261,5269,40);
 }
 public static string cB() {
  return aoj[262]??aok(262,5309,12);
 }
 public static string cb() {
  return aoj[263]??aok(263,5321,1);
 }
 public static string cC() {
  return aoj[264]??aok(264,5322,17);
 }
 public static string cc() {
  return aoj[265]??aok(265,5339,12);
 }
 public static string cD() {
  return aoj[266]??aok(266,5351,22);
 }
 public static string cd() {
  return aoj[267]??aok(267,5373,28);
 }
 public static string cE() {
  return aoj[268]??aok(268,5401,42);
 }
 public static string ce() {
  return aoj[269]??aok(269,5443,22);
 }
 public static string cF() {
  return aoj[270]??aok(270,5465,7);
 }
 public static string cf() {
  return aoj[271]??aok(271,5472,18);
 }
 public static string cG() {
  return aoj[272]??aok(272,5490,40);
 }
 public static string cg() {
  return aoj[273]??aok(273,5530,20);
 }
 public static string cH() {
  return aoj[274]??aok(274,5550,13);
 }
 public static string ch() {
  return aoj[275]??aok(275,5563,11);
 }
 public static string cI() {
  return aoj[276]??aok(276,5574,13);
 }
 public static string ci() {
  return aoj[277]??aok(277,5587,16);
 }
 public static string cJ() {
  return aoj[278]??aok(278,5603,3);
 }
 public static string cj() {
  return aoj[279]??aok(279,5606,5);
 }
 public static string cK() {
  return aoj[280]??aok(280,5611,8);
 }
 public static string ck() {
  return aoj[281]??aok(281,5619,46);
 }
 public static string cL() {
  return aoj[282]??aok(282,5665,31);
 }
 public static string cl() {
  return aoj[283]??aok(283,5696,39);
 }
 public static string cM() {
  return aoj[284]??aok(284,5735,39);
 }
 public static string cm() {
  return aoj[285]??aok(285,5774,15);
 }
 public static string cN() {
  return aoj[286]??aok(286,5789,11);
 }
 public static string cn() {
  return aoj[287]??aok(287,5800,16);
 }
 public static string cO() {
  return aoj[288]??aok(288,5816,5);
 }
 public static string co() {
  return aoj[289]??aok(289,5821,10);
 }
 public static string cP() {
  return aoj[290]??aok(290,5831,83);
 }
 public static string cp() {
  return aoj[291]??aok(291,5914,38);
 }
 public static string cQ() {
  return aoj[292]??aok(292,5952,22);
 }
 public static string cq() {
  return aoj[293]??aok(293,5974,35);
 }
 public static string cR() {
  return aoj[294]??aok(294,6009,7);
 }
 public static string cr() {
  return aoj[295]??aok(295,6016,25);
 }
 public static string cS() {
  return aoj[296]??aok(296,6041,37);
 }
 public static string cs() {
  return aoj[297]??aok(297,6078,17);
 }
 public static string cT() {
  return aoj[298]??aok(298,6095,10);
 }
 public static string ct() {
  return aoj[299]??aok(299,6105,6);
 }
 public static string cU() {
  return aoj[300]??aok(300,6111,30);
 }
 public static string cu() {
  return aoj[301]??aok(301,6141,31);
 }
 public static string cV() {
  return aoj[302]??aok(302,6172,48);
 }
 public static string cv() {
  return aoj[303]??aok(303,6220,43);
 }
 public static string cW() {
  return aoj[304]??aok(304,6263,58);
 }
 public static string cw() {
  return aoj[305]??aok(305,6321,43);
 }
 public static string cX() {
  return aoj[306]??aok(306,6364,20);
 }
 public static string cx() {
  return aoj[307]??aok(307,6384,7);
 }
 public static string cY() {
  return aoj[308]??aok(308,6391,9);
 }
 public static string cy() {
  return aoj[309]??aok(309,6400,8);
 }
 public static string cZ() {
  return aoj[310]??aok(310,6408,51);
 }
 public static string cz() {
  return aoj[311]??aok(311,6459,11);
 }
 public static string DA() {
  return aoj[312]??aok(312,6470,7);
 }
 public static string Da() {
  return aoj[313]??aok(313,6477,7);
 }
 public static string DB() {
  return aoj[314]??aok(314,6484,15);
 }
 public static string Db() {
  return aoj[315]??aok(315,6499,28);
 }
 public static string DC() {
  return aoj[316]??aok(316,6527,41);
 }
 public static string Dc() {
  return aoj[317]??aok(317,6568,29);
 }
 public static string DD() {
  return aoj[318]??aok(318,6597,21);
 }
 public static string Dd() {
  return aoj[319]??aok(319,6618,15);
 }
 public static string DE() {
  return aoj[320]??aok(320,6633,38);
 }
 public static string De() {
  return aoj[321]??aok(321,6671,39);
 }
 public static string DF() {
  return aoj[322]??aok(322,6710,19);
 }
 public static string Df() {
  return aoj[323]??aok(323,6729,48);
 }
 public static string DG() {
  return aoj[324]??aok(324,6777,19);
 }
 public static string Dg() {
  return aoj[325]??aok(325,6796,13);
 }
 public static string DH() {
  return aoj[326]??aok(326,6809,2);
 }
 public static string Dh() {
  return aoj[327]??aok(327,6811,50);
 }
 public static string DI() {
  return aoj[328]??aok(328,6861,15);
 }
 public static string Di() {
  return aoj[329]??aok(329,6876,13);
 }
 public static string DJ() {
  return aoj[330]??aok(330,6889,37);
 }
 public static string Dj() {
  return aoj[331]??aok(331,6926,16);
 }
 public static string DK() {
  return aoj[332]??aok(332,6942,10);
 }
 public static string Dk() {
  return aoj[333]??aok(333,6952,24);
 }
 public static string DL() {
  return aoj[334]??aok(334,6976,72);
 }
 public static string Dl() {
  return aoj[335]??aok(335,7048,29);
 }
 public static string DM() {
  return aoj[336]??aok(336,7077,4);
 }
 public static string Dm() {
  return aoj[337]??aok(337,7081,19);
 }
 public static string DN() {
  return aoj[338]??aok(338,7100,28);
 }
 public static string Dn() {
  return aoj[339]??aok(339,7128,58);
 }
 public static string DO() {
  return aoj[340]??aok(340,7186,50);
 }
 public static string Do() {
  return aoj[341]??aok(341,7236,32);
 }
 public static string DP() {
  return aoj[342]??aok(342,7268,39);
 }
 public static string Dp() {
  return aoj[343]??aok(343,7307,27);
 }
 public static string DQ() {
  return aoj[344]??aok(344,7334,83);
 }
 public static string Dq() {
  return aoj[345]??aok(345,7417,12);
 }
 public static string DR() {
  return aoj[346]??aok(346,7429,46);
 }
 public static string Dr() {
  return aoj[347]??aok(347,7475,38);
 }
 public static string DS() {
  return aoj[348]??aok(348,7513,16);
 }
 public static string Ds() {
  return aoj[349]??aok(349,7529,32);
 }
 public static string DT() {
  return aoj[350]??aok(350,7561,15);
 }
 public static string Dt() {
  return aoj[351]??aok(351,7576,64);
 }
 public static string DU() {
  return aoj[352]??aok(352,7640,27);
 }
 public static string Du() {
  return aoj[353]??aok(353,7667,6);
 }
 public static string DV() {
  return aoj[354]??aok(354,7673,66);
 }
 public static string Dv() {
  return aoj[355]??aok(355,7739,6);
 }
 public static string DW() {
  return aoj[356]??aok(356,7745,35);
 }
 public static string Dw() {
  return aoj[357]??aok(357,7780,33);
 }
 public static string DX() {
  return aoj[358]??aok(358,7813,17);
 }
 public static string Dx() {
  return aoj[359]??aok(359,7830,17);
 }
 public static string DY() {
  return aoj[360]??aok(360,7847,9);
 }
 public static string Dy() {
  return aoj[361]??aok(361,7856,32);
 }
 public static string DZ() {
  return aoj[362]??aok(362,7888,38);
 }
 public static string Dz() {
  return aoj[363]??aok(363,7926,20);
 }
 public static string dA() {
  return aoj[364]??aok(364,7946,10);
 }
}}
