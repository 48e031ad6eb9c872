namespace ql {
internal partial class sc {
 static sc() {
  aoj=new string[1734];
  aoi=System.Text.Encoding.UTF8.GetBytes(
   "[VELBEREX] ["+ // B
   "] "+ // b
   "취소"+ // n
   "No active document."+ // r
   "OK"+ // bM
   "FENSABEX_ALL"+ // mX
   "모든 레이어의 잠금을 해제했습니다."+ // mx
   "[FENSABEX_ALL] "+ // mY
   "FENSABEX_SLA"+ // NA
   "FENSABEX_OLA"+ // Nb
   "FENSABEX_OFF"+ // Nc
   "FENSABEX_LEO"+ // NE
   "FENSABEX_ON"+ // NF
   "FENSABEX_LLA"+ // Ng
   "FENSABEX_ULA"+ // NI
   "현재 레이어 외 레이어의 표시를 반전했습니다."+ // Nu
   "[FENSABEX_LEO] "+ // NV
   "레이어를 잠갔습니다: "+ // Nv
   "개 객체"+ // NW
   "잠글 레이어의 객체 선택 (Enter/Esc=종료)"+ // Nw
   "선택한 객체를 읽을 수 없습니다."+ // NX
   "다시 시도하세요."+ // Nx
   "FENSABEX_LLA.LockLayerByObject"+ // NY
   "잘못된 레이어 인덱스: "+ // Ny
   "현재 레이어는 잠글 수 없어 건너뜁니다."+ // NZ
   "레이어 잠금: "+ // Nz
   "[FENSABEX_LLA] "+ // nA
   "[FENSABEX_LLA] "+ // na
   "레이어를 숨겼습니다: "+ // of
   "숨길 레이어의 객체 선택 (Enter/Esc=종료)"+ // oG
   "FENSABEX_OFF.HideLayer"+ // og
   "현재 레이어는 숨길 수 없어 건너뜁니다."+ // oH
   "레이어 숨김: "+ // oh
   "[FENSABEX_OFF] "+ // oI
   "[FENSABEX_OFF] "+ // oi
   "레이어만 표시했습니다: "+ // oJ
   "레이어만 남길 객체 선택"+ // oj
   "선택한 객체를 읽을 수 없습니다."+ // oK
   "FENSABEX_OLA.SetOnlyThisLayer"+ // ok
   "현재 레이어: "+ // oL
   "[FENSABEX_OLA] "+ // ol
   "[FENSABEX_OLA] "+ // oM
   "모든 레이어를 표시했습니다."+ // om
   "[FENSABEX_ON] "+ // oN
   "현재 레이어로 지정했습니다: "+ // on
   "현재 레이어로 지정할 객체 선택"+ // oO
   "FENSABEX_SLA.SetCurrentOnlyLayer"+ // oo
   "현재 레이어: "+ // oP
   "[FENSABEX_SLA] "+ // op
   "[FENSABEX_SLA] "+ // oQ
   "잠긴 레이어가 없습니다."+ // oq
   "잠긴 레이어 해제"+ // oR
   "다시 시도하세요."+ // oS
   "[FENSABEX_ULA] "+ // os
   "[FENSABEX_ULA] "+ // oT
   "선택한 레이어의 잠금을 해제했습니다."+ // qh
   "FENSABEX_ULA.Confirm"+ // qI
   "FENSABEX_ULA.Cancel"+ // qi
   "[VELBEREX] "+ // A
   "[VELBEREX] Hint: "+ // a
   "."+ // Bc
   "] No active document"+ // bu
   "[VELBEREX] Hint: open or create a document, then run "+ // bV
   "] Unhandled error: "+ // bv
   "#FFFFFF"+ // Bu
   "#000000"+ // BV
   "#00FFFF"+ // bI
   "IconPainter.Paint"+ // bh
   "IconButton.OnPaint"+ // bi
   "Documents"+ // bX
   "VELBEREX"+ // bx
   "Config"+ // FS
   "C:\\VELBEREX\\Config"+ // Fr
   "#"+ // FU
   "\r\n"+ // FZ
   "Arial"+ // eN
   " "+ // EN
   "All"+ // cJ
   "#F0F0F0"+ // HW
   "0-FENSABEX-ERROR"+ // Hw
   "可能是載入環境/Rhino unavailable，先在 Log 按鈕看 RhinoCommon traceback"+ // Hv
   "未選取任何物件"+ // Hy
   "請確認物件與圖層狀態後再試一次"+ // hB
   "Confirm"+ // hI
   "Cancel"+ // hi
   "FENSABEX_INVISIBLE_Dialog"+ // hL
   "GetOffsetLocation"+ // hl
   "部分顯示"+ // hn
   "選顯示模式（1=部分顯示 2=全部顯示）"+ // hQ
   "已取消"+ // hq
   "不認識的選項 "+ // hR
   "FENSABEX_MAKE_INVISIBLE"+ // hr
   "請框選要隱藏的物件"+ // hS
   "已取消"+ // hs
   "選取物件為空"+ // hT
   " 個物件已隱藏"+ // ht
   "MakeInvisible"+ // hU
   "FENSABEX_VISIBLE_PARTIAL"+ // hu
   "此檔案沒有任何隱藏物件"+ // hV
   " 個隱藏物件已帶出並選取"+ // hv
   "請點選要顯示的物件，按 ESC 取消"+ // hW
   "請選要顯示的物件"+ // hw
   "已取消"+ // hX
   "選取物件為空"+ // hx
   " 個物件已顯示"+ // hY
   "VisiblePartial"+ // hy
   "FENSABEX_VISIBLE_ALL"+ // hZ
   "即將顯示 "+ // hz
   " 個隱藏物件，選 Confirm 確認或按 ESC 取消"+ // IA
   "已取消"+ // Ia
   "VisibleAll"+ // IB
   "FENSABEX 隱藏工具"+ // Ib
   "選取隱藏"+ // IC
   "顯示隱藏"+ // Ic
   "顯示模式"+ // ID
   "選取隱藏"+ // Id
   "顯示隱藏"+ // IE
   "FENSABEX_INVISIBLE"+ // Ie
   "FENSABEX_VISIBLE"+ // IF
   "FENSABEX_WPP"+ // Jd
   "# MAKE colour, 0-255 each\r\n"+ // KA
   "Execute"+ // lb
   "#FF0000"+ // ld
   "FENSABEX_WPP_CFG.TXT"+ // lE
   "GetCfgPath"+ // le
   "MAKE_R"+ // lF
   "MAKE_G"+ // lf
   "MAKE_B"+ // lG
   "LoadMakeColor"+ // lg
   "Using white."+ // lH
   "# FENSABEX_WPP Config\r\n"+ // lh
   "MAKE_R="+ // lI
   "MAKE_G="+ // li
   "MAKE_B="+ // lJ
   "SaveMakeColor"+ // lj
   "Check that the config folder can be written."+ // lK
   "StrokeText"+ // lk
   "WPP"+ // lL
   "FRONT"+ // ll
   "#FFFFFF"+ // lM
   "MAKE"+ // lm
   "DEL"+ // lN
   "FRONT"+ // ln
   "MAKE"+ // lO
   "Color..."+ // lo
   "DrawColorSwatch"+ // lP
   "OnColorTriggerClicked"+ // lp
   "No active document."+ // lQ
   "Open or create a document, then run FENSABEX_WPP again."+ // lq
   "Run FENSABEX_WPP again."+ // lR
   "Select closed planar curves to mask"+ // lr
   "FENSABEX_WPP_MAKE"+ // lS
   "1"+ // ls
   "Execute_Make"+ // lT
   "Pick closed planar curves only."+ // lt
   "Select WPP masks to delete"+ // lU
   "FENSABEX_WPP_DEL"+ // lu
   "Execute_Del"+ // lV
   "Pick WPP masks only."+ // lv
   "Select objects to bring in front of the WPP masks"+ // lW
   "FENSABEX_WPP_FRONT"+ // lw
   "Execute_Front"+ // lX
   "Pick the objects again."+ // lx
   "GetMaxDisplayOrder"+ // lY
   "Solid"+ // ly
   "FindHatchPatternIndex"+ // lZ
   "Run FENSABEX_WPP again."+ // lz
   "Run FENSABEX_WPP_MAKE again."+ // MA
   "Run FENSABEX_WPP_DEL again."+ // Ma
   "Run FENSABEX_WPP_FRONT again."+ // MB
   ""+ // J
   ")"+ // N
   "No active document. Cancelled."+ // BK
   "] No active document."+ // EH
   "] Unexpected error: "+ // Ek
   "Open a document and run the command again."+ // fN
   "] Nothing selected."+ // fO
   "Run the command again."+ // fq
   "No active view."+ // Dp
   "FENSABEX_TANGENT"+ // JA
   "Common tangents"+ // LY
   "Internal"+ // Ly
   "External"+ // LZ
   "Select the first circle"+ // Lz
   "Select the second circle (in the plane of the first)"+ // lA
   "These circles have no common tangent of that kind."+ // la
   "External tangents need neither circle inside the other; internal ones need the circles apart."+ // lB
   "Pick two circles in one plane and run the command again."+ // lC
   "FENSABEX_TANGENT.PickModeGUI"+ // lc
   "Run FENSABEX_TANGENT again."+ // lD
   "FENSABEX_GCM"+ // HV
   "FENSABEX_GC"+ // Hd
   "FENSABEX_GM"+ // He
   "GCM_SubDialog"+ // Hq
   "GetSubDlgPos"+ // HR
   "미리보기"+ // Hr
   "선만 표시"+ // HS
   "객체 전체 표시"+ // Hs
   "거리: 미설정 (처음 실행할 때 지정)"+ // HT
   "거리: "+ // Ht
   "RefreshDistLabel"+ // HU
   "ExecuteAndClose"+ // Hu
   "Option"+ // bP
   "개 별칭은 다른 명령의 별칭과 겹쳐 등록하지 못했습니다."+ // bQ
   "    "+ // bq
   " 라벨 \""+ // bR
   "\" → 이미 \""+ // br
   "\" 가 등록되어 있습니다."+ // bS
   "다른 라벨을 입력하거나 비워 두세요."+ // bs
   "OnOption"+ // bT
   "FENSABEX_MMO"+ // ik
   "FENSABEX_MMO3"+ // Is
   "Select objects for the rotated copies"+ // iL
   "Select objects for the turned copies"+ // Ix
   "Nothing selected."+ // IY
   "Select at least one object."+ // HL
   "Selection failed: "+ // Iy
   "Select the objects again."+ // IZ
   "The first selected object was not found."+ // Iz
   "FENSABEX_MMO_TEMP"+ // il
   "FENSABEX_MMO3_TEMP"+ // iA
   "Could not group the selection: "+ // ia
   "Going on without a temporary group."+ // iB
   "The selection has no bounding box."+ // ib
   "Select objects with geometry."+ // iC
   "Bounding box failed: "+ // iM
   "Bounding box failed: "+ // ic
   "Select the objects again."+ // iD
   "Centre of rotation"+ // im
   "Preview failed: "+ // qC
   "No active view."+ // HM
   "Make a view active and run the command again."+ // Hm
   "Picking the centre failed: "+ // iN
   "Run the command again."+ // @in
   "Copying failed: "+ // iO
   "Copying failed: "+ // id
   "The copies made so far are removed."+ // iE
   "Select the set to keep"+ // io
   "Select the copy to keep"+ // ie
   "The picked object is in none of the sets."+ // iP
   "Pick one of the copies or an original."+ // ip
   "The picked object is not one of the copies."+ // iF
   "Pick one of the two copies."+ // @if
   "Could not delete ["+ // Fo
   "Could not delete copy ["+ // iG
   "Could not delete original ["+ // ig
   "Picking the set to keep failed: "+ // iH
   "Clearing the temporary groups failed: "+ // ih
   "Check the groups of the kept objects."+ // iI
   "Could not remove copy ["+ // ii
   "Cleanup failed: "+ // iJ
   "Delete any leftover copies by hand."+ // ij
   "Run the command again."+ // iK
   "Make the Perspective view active and run the command again."+ // IT
   "] works in a perspective view only."+ // It
   "Active viewport: "+ // IU
   " is not a perspective view."+ // Iu
   "Perspective view needed"+ // IV
   "The active viewport \""+ // Iv
   "\" is not a perspective view. Make the Perspective view active and run FENSABEX_MMO3 again."+ // IW
   "Message dialog failed: "+ // Iw
   "Make the Perspective view active."+ // IX
   "FENSABEX_OBA"+ // iw
   "Select the reference line"+ // JH
   "] The reference is not a curve."+ // Jh
   "Select a line or a polyline."+ // JI
   "] The reference must be a line or a polyline."+ // Ji
   "Curved references are not supported."+ // JJ
   "Select objects to align"+ // Jj
   "] The reference line has no length."+ // JK
   "] Cannot tell on which side to align: the objects lie on the line through the reference."+ // Jk
   "Do one of these, then run the command again:"+ // JL
   " - draw the reference in a world plane (XY, XZ or YZ);"+ // Jl
   " - move the objects off the line through the reference;"+ // JM
   " - pick another reference line."+ // Jm
   "Nothing was changed."+ // JN
   "Shift or turn the aligned objects, then OK."+ // Jn
   "Shift"+ // JO
   "Turn 90°"+ // Jo
   "OK"+ // JP
   "Shift step: "+ // qc
   ", turn: "+ // qD
   "] Shift failed: "+ // qd
   "] Turn failed: "+ // qe
   "Close the window: the changes made so far stay."+ // qE
   "Check the reference line and the objects, then run the command again."+ // Jp
   "FENSABEX_STRETCH"+ // iv
   "Ortho was "+ // kG
   "OFF"+ // kg
   "ON"+ // kH
   "; it is off until the command ends."+ // kh
   "Could not read Ortho: "+ // kI
   "Grid snap was "+ // ki
   "Could not read grid snap: "+ // kJ
   "FENSABEX_STRETCH failed: "+ // kj
   "Ortho restored: "+ // kK
   "Could not restore Ortho: "+ // kk
   "Grid snap restored: "+ // kL
   "Could not restore grid snap: "+ // kl
   "Stretch: select objects, catch vertices with a window (or the nearest one), then give a base point and a target point."+ // kM
   "Select objects to stretch"+ // km
   "Nothing selected. Cancelled."+ // kN
   "No objects to stretch. Cancelled."+ // kn
   "Objects: "+ // kO
   "A SubD cannot be stretched together with other objects."+ // ko
   "Select one SubD, or other objects only."+ // kP
   "Only one SubD can be stretched at a time."+ // kp
   "Select a single SubD."+ // kQ
   "Vertices: "+ // kq
   " (single SubD: "+ // kR
   "The selected objects have no vertices to catch."+ // kr
   "Pick near the SubD vertex to move"+ // kS
   "No vertex caught. Cancelled."+ // ks
   "Base point"+ // kT
   "No base point. Cancelled."+ // kt
   "Target point"+ // kU
   "No target point. Cancelled."+ // ku
   "Base and target are the same point. Nothing to stretch."+ // kV
   "Translation ("+ // kv
   "F3"+ // kW
   ", "+ // kw
   "Object "+ // kX
   " on layer "+ // kx
   " ["+ // kY
   "]"+ // ky
   "Unchanged"+ // kZ
   "Error"+ // kz
   "Exception: "+ // LA
   "Modified"+ // La
   " modified (vertices moved: "+ // LB
   " unchanged"+ // Lb
   " ("+ // LC
   " failed: "+ // Lc
   "unknown error"+ // LD
   "Error: "+ // Ld
   "Stretch done."+ // LE
   "Mode: "+ // Le
   "window"+ // LF
   "SubD vertex"+ // Lf
   "Modified objects: "+ // LG
   "Unchanged objects: "+ // Lg
   "Objects with errors: "+ // LH
   "Errors:"+ // Lh
   "  - "+ // LI
   "No point picked. Cancelled."+ // Li
   "No vertex found. Cancelled."+ // LJ
   "Nearest vertex "+ // Lj
   " at distance "+ // LK
   "F4"+ // Lk
   "First corner of the window"+ // LL
   "No"+ // Ll
   "Yes"+ // LM
   "NearestVertex"+ // Lm
   "Cancelled."+ // LN
   "Pick near the vertex to move"+ // Ln
   "Opposite corner of the window"+ // LO
   "No opposite corner. Cancelled."+ // Lo
   "X"+ // Ho
   "Y"+ // Lp
   "Z"+ // LP
   "Window (ignoring "+ // LQ
   "): caught "+ // Lq
   " of "+ // LR
   "Unsupported geometry: "+ // Lr
   "Not a block instance."+ // LS
   "Moving the block failed."+ // Ls
   "The polyline has no points."+ // LT
   "Could not replace the object."+ // Lt
   "Moving the vertices failed."+ // LU
   "The result is not valid."+ // Lu
   "The extrusion has no Brep form."+ // LV
   "Copying the mesh failed."+ // Lv
   "Copying the SubD failed."+ // LW
   "No SubD vertex moved."+ // Lw
   "Copying the surface failed."+ // LX
   "The curve has no NURBS form."+ // Lx
   "_"+ // v
   "#808080"+ // bJ
   "OptionDialog.ctor"+ // bK
   "Enter an alias for each command."+ // bk
   "Command label → alias"+ // bL
   ": "+ // bl
   "OptionDialog.OK"+ // bm
   "OptionCancel"+ // bN
   "MainDialog.ctor"+ // bO
   "MainDialog.DialogLocation"+ // bo
   "----"+ // bp
   "MainDialog.Cancel"+ // bt
   "FENSABEX_MODIFY"+ // JF
   "FENSABEX_MODIFY"+ // Jf
   "FENSABEX_MODIFY OPTION"+ // Je
   "Open or create a document, then run FENSABEX_MODIFY again."+ // JG
   "FENSABEX_MODIFY stopped."+ // Jg
   "MainDialog.TileClick"+ // QZ
   "FENSABEX_CSS"+ // fm
   ": select objects to center"+ // fn
   "Select at least one object."+ // fo
   "] Selection failed: "+ // fP
   "Run the command again and select the objects."+ // fp
   "] The first selected object was not found."+ // fQ
   "FENSABEX_CSS_TEMP"+ // fR
   "] Temporary group failed: "+ // fr
   "Continuing without a temporary group."+ // fS
   "] The selection has no valid bounding box."+ // fs
   "Select objects with geometry."+ // fT
   "] Bounding box failed: "+ // ft
   ": first corner of the rectangle"+ // fU
   "] First corner failed: "+ // fu
   ": opposite corner of the rectangle"+ // fV
   "] Opposite corner failed: "+ // fv
   "] The two corners are the same point."+ // fW
   "Pick two different corners."+ // fw
   "] Move failed ["+ // fX
   "] Command failed: "+ // fx
   "FENSABEX_CSS stopped."+ // fY
   "Type the scale factor"+ // fy
   "] Preview failed: "+ // qa
   "FENSABEX_CS"+ // fZ
   ": select objects to fit"+ // fz
   "FENSABEX_CS_TEMP"+ // GA
   ": first corner of the rectangle"+ // Ga
   ": opposite corner of the rectangle"+ // GB
   "] The two corners are the same point."+ // Gb
   "Scale factor (default "+ // GC
   "0.###"+ // Gc
   ")"+ // GD
   ": scale factor"+ // Gd
   "] Scale factor input failed: "+ // GE
   "] The selection is flat in the rectangle's plane."+ // Ge
   "Select objects with width and height in the rectangle's plane."+ // GF
   "] Invalid scale factor."+ // Gf
   "Type a positive scale factor."+ // GG
   "] Move failed ["+ // Gg
   "FENSABEX_CS stopped."+ // GH
   "Corner 1"+ // qB
   "Corner 2"+ // qb
   "C:\\VELBEREX"+ // Gj
   "0.####"+ // Fy
   ";"+ // Fu
   "[FENSABEX] Config read error: "+ // GM
   "[FENSABEX] Config file: "+ // Gm
   "[FENSABEX] Config save error: "+ // Gn
   "[FENSABEX] Check write permission of: "+ // GO
   "FENSABEX_XLINE_CFG.TXT"+ // Mb
   "ByLayer"+ // Da
   "COLOR"+ // gC
   "COLOR="+ // MD
   "LENGTH"+ // FV
   "LENGTH="+ // FY
   "[FENSABEX_XLINE] 단위 변환 오류 (mm→모델): "+ // MC
   "[FENSABEX_XLINE] 단위 변환 오류 (모델→mm): "+ // Mc
   "FENSABEX_OFFSET_CFG.TXT"+ // JQ
   "[FENSABEX_Offset] 单位换算错误（毫米→模型）："+ // Jq
   "[FENSABEX_Offset] 单位换算错误（模型→毫米）："+ // JR
   "[FENSABEX_Offset] 读取设置失败："+ // Jr
   "# FENSABEX_Offset 设置\r\n"+ // JS
   "# 宽度以毫米保存\r\n"+ // Fx
   "WIDTH"+ // Fv
   "WIDTH="+ // Fz
   "[FENSABEX_Offset] 保存设置失败："+ // fa
   "请检查文件夹写入权限："+ // fB
   "FENSABEX_Offset"+ // Js
   "偏移总宽度"+ // JT
   "0.###"+ // fC
   "宽度必须是大于 0 的数字。"+ // ff
   "[FENSABEX_Offset] 无法关闭对话框："+ // fG
   "FENSABEX_CUT_CFG.TXT"+ // GK
   "DEPTH"+ // Gl
   "DEPTH="+ // GN
   "OPENING"+ // Gh
   "WINDOW"+ // GI
   "DOOR"+ // Gi
   "HOLE"+ // GJ
   "FENSABEX_CUT fel vid enhetsomvandling (mm till modell): "+ // Gk
   "FENSABEX_CUT fel vid enhetsomvandling (modell till mm): "+ // GL
   "FENSABEX_CUT"+ // Go
   "Djup"+ // Gq
   "Genom"+ // GP
   "Djup"+ // Gp
   "Avbryt"+ // GQ
   "Ange ett giltigt djup (ett tal storre an 0)."+ // GR
   "0.##"+ // fI
   "LockDance.Init"+ // C
   "LockDance.Dispose"+ // c
   "The picked object is not a block instance."+ // D
   "Linked blocks cannot be edited here; edit the source file '"+ // d
   "'."+ // E
   "Pick a piece inside a block instance."+ // e
   "The picked piece could not be found in the block."+ // F
   "PickNested"+ // f
   "The picked piece is a block: the whole nested block is used."+ // G
   "The block has only one object; there is no piece to separate."+ // g
   "AskIntent"+ // H
   "Nested block reference not found; the outer block transform is used."+ // h
   "Scope"+ // I
   "Object"+ // i
   "Piece "+ // j
   " in block '"+ // K
   "'."+ // k
   "What do you want to "+ // L
   "?"+ // l
   " this piece only"+ // M
   " whole block ("+ // m
   "Cell.OnPaint"+ // O
   "Block object edit"+ // o
   "ADD"+ // P
   "ERASE"+ // p
   "OUT"+ // Q
   "MOVE"+ // q
   "FENSABEX_ADDBL"+ // R
   "ADDBL cancelled."+ // S
   "ADDBL child: "+ // s
   "FENSABEX_ADD_BLOCK_OBJECT"+ // T
   "FENSABEX_ERASE_BLOCK_OBJECT"+ // t
   "FENSABEX_OUT_BLOCK_OBJECT"+ // U
   "FENSABEX_MOVE_BLOCK_OBJECT"+ // u
   "Unknown menu choice: "+ // V
   "Pick the piece to erase inside a block"+ // W
   "Erase"+ // w
   "EraseLeaf"+ // X
   "ModifyGeometry failed"+ // x
   "Erased the piece from block '"+ // Y
   "No matching piece or nested block was found to erase."+ // y
   "EraseWhole"+ // Z
   "Erased the nested block from '"+ // z
   "No active view."+ // aA
   "Pick the piece to take out of a block"+ // aa
   "Take out"+ // aB
   "OUT_"+ // ab
   "OUT_BLOCK_"+ // aC
   "Could not add the copy"+ // ac
   "The new object was not found"+ // aD
   "Invalid bbox"+ // ad
   "Using the centre of the world bounding box as base point."+ // aE
   "PlaceBlock"+ // ae
   "The new object is missing"+ // aF
   ","+ // af
   "_Move "+ // aG
   "Placement cancelled; the new object was removed."+ // ag
   "Placed the piece taken out of the block."+ // aH
   "PlaceBlockDolToWih"+ // ah
   "Pick the piece to move inside a block"+ // aI
   "Move"+ // ai
   "Reference: "+ // aJ
   "Point to move to"+ // aj
   "Move.Leaf"+ // aK
   "Not invertible"+ // ak
   "Move.Whole"+ // aL
   "Block not invertible"+ // al
   "Moved."+ // aM
   "Select objects to add to a block definition"+ // am
   "Blocks are skipped; only loose objects are added."+ // aN
   "No loose objects to add."+ // an
   "Select the block to add them to"+ // aO
   "Not a block instance."+ // ao
   "The block transform is not invertible"+ // aP
   "Added "+ // ap
   " object(s) to '"+ // aQ
   "[FENSABEX_BED] ERROR: "+ // aq
   "0-FENSABEX-BED-TEXT"+ // aR
   "Layer 0-FENSABEX-BED-TEXT exists."+ // ar
   "Could not create the layer 0-FENSABEX-BED-TEXT."+ // aS
   "Created layer 0-FENSABEX-BED-TEXT, index "+ // as
   "FENSABEX_BED"+ // aT
   "Command started."+ // at
   "Select blocks to label with their names"+ // aU
   "Selection cancelled."+ // au
   "Nothing selected."+ // aV
   "Picked "+ // av
   " instance(s)."+ // aW
   "Construction plane:"+ // aw
   "  Origin: "+ // aX
   "  X axis: "+ // ax
   "  Y axis: "+ // aY
   "  Z axis: "+ // ay
   "No current dimension style."+ // aZ
   "Invalid dimension scale ("+ // az
   "); 1.0 is used instead."+ // BA
   "Dimension scale: "+ // Ba
   ", text height (model): "+ // BB
   ", printed height: "+ // Bb
   "Not a block instance, pick "+ // BC
   "Block definition missing or deleted, pick "+ // BD
   "<unnamed>"+ // Bd
   "Invalid bounding box, skipped pick "+ // BE
   " (block '"+ // Be
   "')."+ // BF
   "Could not create the text for block '"+ // Bf
   "Could not add text '"+ // BG
   "Text "+ // Bg
   " at: "+ // BH
   "FENSABEX_BED: added "+ // Bh
   " text(s), skipped "+ // BI
   "Check the selected blocks and try again."+ // Bi
   "[FENSABEX_BI] Marker drawing failed: "+ // BJ
   "FENSABEX_C0"+ // BW
   "FENSABEX_CHB"+ // By
   "FENSABEX_BX"+ // bC
   "FENSABEX_CLB"+ // bd
   "_-Purge _BlockDefinitions=_Yes _Enter"+ // CA
   "Block '"+ // CG
   "Could not add the instance"+ // CM
   "Old name:"+ // CV
   "New name:"+ // Cv
   "."+ // cb
   "[FENSABEX_BX] ERROR: "+ // cg
   "Explode Block"+ // cH
   "Explode top"+ // ch
   "Explode fully"+ // cI
   "No nested blocks"+ // ci
   "Outer"+ // cj
   "Start BX"+ // cK
   "Select one block instance to explode"+ // ck
   "The picked object is not valid."+ // cL
   "The picked object is not a block instance."+ // cl
   "The block definition is missing or deleted."+ // cM
   "Block definition "+ // cm
   " (index "+ // cN
   "(unknown source)"+ // cn
   "' is "+ // cO
   ", source: "+ // co
   "Linked blocks cannot be exploded here; embed or update the block first, then try again."+ // cP
   "Definition holds nested blocks: "+ // cp
   "Mode dialog cancelled."+ // cQ
   "Unknown mode: "+ // cq
   "Mode = "+ // cR
   " (explode nested blocks: "+ // cr
   "Explode returned no objects."+ // cS
   "Explode returned "+ // cs
   " object(s)"+ // cT
   "Piece "+ // ct
   ": no geometry, skipped."+ // cU
   ": transform failed, skipped."+ // cu
   ": could not be added to the document, skipped."+ // cV
   "Could not delete the original instance "+ // cv
   "; the document now holds both the instance and its pieces."+ // cW
   "Use Undo to restore the previous state."+ // cw
   "FENSABEX_BX: mode "+ // cX
   ", added "+ // cx
   ", skipped "+ // cY
   ", block "+ // cy
   "Check the block and try again; Undo reverts the edit."+ // cZ
   "Block Color"+ // cz
   "ByBlock"+ // DA
   "Start C0"+ // DB
   "Select block instances to recolour"+ // Db
   "No block instances among the picked objects."+ // DC
   "Definitions processed: "+ // Dc
   ", objects processed: "+ // DD
   "FENSABEX_C0] "+ // Dd
   "Check the picked blocks and try again."+ // DE
   "Select the template block instance"+ // De
   "Command cancelled."+ // DF
   "The selected object is not a block instance."+ // Df
   "Template block: "+ // DG
   " (index "+ // Dg
   ")."+ // DH
   "Select block instances to replace (Enter when done)"+ // Dh
   "Total picked: "+ // DI
   ", replaced: "+ // Di
   ", already the template (skipped): "+ // DJ
   ", invalid: "+ // Dj
   " (failed: "+ // DK
   "[FENSABEX_CHB] ERROR: "+ // Dk
   "Check that the template and the picked objects are block instances."+ // DL
   "[FENSABEX_CIB] Could not create the check layer."+ // DO
   "[FENSABEX_CIB] Zero-size block skipped."+ // Dr
   "[FENSABEX_CIB] Created "+ // DS
   " circle(s) at block base points."+ // Ds
   "0-FENSABEX-CIB-CHECK"+ // DT
   "[FENSABEX_CIB] The layer 0-FENSABEX-CIB-CHECK does not exist: nothing to delete."+ // Dt
   "Delete check objects"+ // DU
   "Select"+ // Du
   "[FENSABEX_CIB] No visible, unlocked objects on the check layer."+ // DV
   "Delete "+ // Dv
   " object(s)? Enter = yes, Esc = no"+ // DW
   "Delete all CIB objects"+ // DX
   "[FENSABEX_CIB] Deleted "+ // Dx
   " object(s)."+ // DY
   "Delete picked CIB objects"+ // Dz
   "Continuous"+ // dA
   "[FENSABEX_CIB] Could not create the layer 0-FENSABEX-CIB-CHECK."+ // da
   "[FENSABEX_CLB] "+ // dC
   "[FENSABEX_CLB] ["+ // dc
   "] "+ // dD
   "[FENSABEX_CLB] Hint: "+ // dd
   "Clone Block"+ // de
   "RunCommand"+ // dF
   "Select a block to clone"+ // df
   "Cancelled."+ // dG
   "Pick"+ // dg
   "Not a block instance."+ // dH
   "Block definition not found."+ // dh
   "Linked blocks cannot be cloned."+ // dI
   "FindAvailable"+ // di
   "No free name after "+ // dJ
   " attempts."+ // dj
   "Cancelled."+ // dK
   "Copy of "+ // dk
   "AddDefinition"+ // dL
   "InstanceDefinitions.Add returned "+ // dl
   "."+ // dM
   "AddInstance"+ // dm
   "Placement cancelled; the clone was removed."+ // dN
   "Cloned '"+ // dn
   "' as '"+ // dO
   "Exception"+ // @do
   ": "+ // dP
   "REDIM"+ // ej
   "FENSABEX_DIM OPTION"+ // eK
   "AliasService.FindLabel"+ // bf
   "AliasService.ApplyRow"+ // bG
   "Session.Refresh"+ // bg
   "→"+ // Fe
   "←"+ // FF
   "Layer"+ // gb
   "#{0:X2}{1:X2}{2:X2}"+ // Md
   "레이어"+ // MU
   "FENSABEX_LAYER"+ // Mu
   "FENSABEX_AddLayer"+ // mI
   "레이어 이름에 접두어/접미어 추가"+ // mM
   "FENSABEX_MergeLayerDialog.OnOK"+ // mO
   "선택한 객체에서 레이어를 찾지 못했습니다."+ // mo
   "선택 객체 {0}개, 최상위 레이어 {1}개"+ // mP
   "기본 레이어"+ // mp
   "참조 레이어"+ // mQ
   "현재 레이어가 병합되어 기본 레이어를 현재 레이어로 지정했습니다."+ // mq
   "이름 변경: {0} → {1}"+ // mR
   "이름 변경 실패: {0} ({1})"+ // mr
   "병합: {0} → {1} (객체 {2}개 이동)"+ // mS
   "병합 실패: {0} ({1})"+ // ms
   "레이어 {0}개의 이름을 변경했습니다."+ // mT
   "레이어 {0}개를 병합했습니다."+ // mt
   "이미 접두어/접미어가 붙은 레이어 {0}개는 건너뛰었습니다."+ // mU
   "레이어 {0}개를 건너뛰었습니다:"+ // mu
   "  - {0}: {1}"+ // mV
   "병합할 레이어가 원본 레이어 아래에 있어 병합하지 않습니다."+ // mv
   "[FENSABEX_AddLayer] "+ // mW
   "[FENSABEX_AddLayer] "+ // mw
   "[FENSABEX_LAYER] 힌트: "+ // my
   "[FENSABEX_LAYER] 별칭: "+ // mZ
   "SLA"+ // mz
   "객체의 레이어를 현재 레이어로"+ // Na
   "OLA"+ // NB
   "객체의 레이어만 표시"+ // NC
   "객체의 레이어 끄기"+ // ND
   "LEO"+ // Nd
   "현재 레이어 외 표시 반전"+ // Ne
   "모든 레이어 켜기"+ // Nf
   "LLA"+ // NG
   "객체의 레이어 잠금"+ // NH
   "ULA"+ // Nh
   "잠긴 레이어 골라 해제"+ // Ni
   "ALL"+ // NJ
   "모든 레이어 잠금 해제"+ // Nj
   "ADL"+ // NK
   "MGL"+ // Nk
   "FENSABEX_MergeLayer"+ // NL
   "레이어 병합"+ // Nl
   "MKL"+ // NM
   "FENSABEX_MakeLayer"+ // Nm
   "레이어 목록(CSV)으로 레이어 만들기"+ // NN
   "PEND"+ // Nn
   "FENSABEX_LAYER.RefreshLabel"+ // NO
   "FENSABEX_LAYER.MouseDown"+ // No
   "FENSABEX_LAYER.MouseUp"+ // NP
   "FENSABEX_LAYER.MouseLeave"+ // Np
   "FENSABEX_LAYER.ComputeLocation"+ // NQ
   "FENSABEX_LAYER.BuildUi"+ // Nq
   "FENSABEX_LAYER.WireCell"+ // NR
   "FENSABEX_LAYER.OnOptionClick"+ // Nr
   "레이어 별칭 설정"+ // NS
   "FENSABEX_LAYER.CenterOnParent"+ // Ns
   "FENSABEX_LAYER.OnShown"+ // NT
   "FENSABEX_LAYER.OnCancelClick"+ // Nt
   "FENSABEX_LAYER"+ // NU
   "C:\\VELBEREX\\Layers"+ // nB
   "Layers"+ // nb
   "FENSABEX_MAKELAYER_CFG.TXT"+ // nC
   "[{0}] {1}"+ // nc
   "MakeLayer"+ // nD
   "NewLayer"+ // nd
   "Keep"+ // nE
   "LINETYPE"+ // ne
   "Options file is damaged; the defaults are used."+ // nF
   "Options read failed: "+ // nf
   "LINETYPE="+ // nG
   "Options write failed: "+ // ng
   "設定の保存に失敗しました: "+ // nH
   "FENSABEX-MakeLayer"+ // nh
   "Layers"+ // Ov
   "Target layer"+ // OW
   "Candidates"+ // Ow
   "Layers to merge (deleted)"+ // OX
   "(missing layer)"+ // Ox
   "FENSABEX_MergeLayerDialog.OnL2R"+ // OY
   "FENSABEX_MergeLayerDialog.OnR2L"+ // Oy
   "FENSABEX_MergeLayerDialog.OnM2T"+ // OZ
   "FENSABEX_MergeLayerDialog.OnM2B"+ // Oz
   "Choose the target layer first."+ // oA
   "Choose at least one layer to merge."+ // oa
   "The target layer lies in a merged tree; it is kept."+ // oB
   "The current layer was to be deleted; the target layer is now current."+ // ob
   "Moved "+ // oC
   " object(s) to the target layer."+ // oc
   "Could not delete layer: "+ // oD
   "Deleted "+ // od
   " layer(s)."+ // oE
   "[FENSABEX_MergeLayer] "+ // oe
   "[FENSABEX_MergeLayer] ! "+ // oF
   "FENSABEX_LAYER.Cell["+ // qg
   "].Clicked"+ // qH
   "텍스트"+ // MW
   "FENSABEX_TEXT"+ // Mw
   "[VELBEREX] Hint: FENSABEX_TEXT 를 다시 실행하세요."+ // pN
   "FENSABEX_TE"+ // pG
   "[FENSABEX_TE] 열린 문서가 없습니다."+ // pP
   "바꿀 문자를 선택"+ // pp
   "[FENSABEX_TE] 선택한 객체 중 문자가 없습니다."+ // pQ
   "[FENSABEX_TE] 찾을 문자열이 비어 있어 취소합니다."+ // pq
   "[FENSABEX_TE] 오류: "+ // pR
   "[VELBEREX] Hint: 문자를 다시 선택해 실행하세요."+ // pr
   "문자 바꾸기"+ // pn
   "찾을 문자"+ // pO
   "바꿀 문자"+ // po
   "FENSABEX_TGM"+ // pK
   "[VELBEREX] Hint: 문서를 열거나 새로 만든 뒤 다시 실행하세요."+ // Eh
   "마스크를 적용할 주석 선택"+ // pU
   "] 선택한 객체 중 마스크를 적용할 주석이 없습니다."+ // Ei
   "[VELBEREX] Hint: 문자나 치수를 선택하세요."+ // pu
   ": 센터마크 "+ // pV
   "개는 건너뜁니다."+ // pv
   "] 마스크 적용 실패: "+ // Ej
   "개 객체에 마스크를 적용하지 못했습니다."+ // EK
   "[VELBEREX] Hint: 다시 실행하세요."+ // EL
   "마스킹"+ // pS
   "배경색"+ // ps
   "사용자 지정"+ // pT
   "제거"+ // pt
   "FENSABEX_ASS"+ // ot
   "[FENSABEX_ASS] 열린 문서가 없습니다."+ // oU
   "번호 증감 방향"+ // ou
   "Plus"+ // oV
   "Minus"+ // ov
   "번호를 바꿀 문자 선택 ("+ // oW
   ", Enter=종료)"+ // ow
   "[FENSABEX_ASS] 0 보다 작아지므로 건너뜁니다: \""+ // oX
   "\""+ // dz
   "[FENSABEX_ASS] 오류: "+ // ox
   "[VELBEREX] Hint: 다시 실행하세요."+ // oY
   "\\d+"+ // oy
   "FENSABEX_PI"+ // oZ
   "[FENSABEX_PI] 열린 문서가 없습니다."+ // oz
   "Ø 를 붙일 문자 선택"+ // PA
   "Ø"+ // Pa
   "[FENSABEX_PI] 오류: "+ // PB
   "[VELBEREX] Hint: 다시 실행하세요."+ // Pb
   "FENSABEX_TB"+ // Pn
   "[FENSABEX_TB] ドキュメントがありません。"+ // Pc
   "[FENSABEX_TB] 作業平面の取得に失敗しました: "+ // PO
   "[FENSABEX_TB] テキストの取得に失敗しました: "+ // Po
   "[FENSABEX_TB] テキストが選択されていません。"+ // PP
   "[FENSABEX_TB] ダイアログの表示に失敗しました: "+ // Pp
   "もう一度実行してください。"+ // Pe
   "FENSABEX_TB をキャンセルしました。"+ // PQ
   "[FENSABEX_TB] 囲い線の作成に失敗しました: "+ // Pq
   "元に戻して、もう一度実行してください。"+ // PR
   "{0} 個のテキストに囲い線を追加しました。"+ // Pr
   "[FENSABEX_TB] 予期しないエラー: "+ // PS
   "もう一度実行してください。"+ // Pi
   "囲い線を付けるテキストを選択"+ // Ps
   "[FENSABEX_TB] テキストの処理に失敗しました: "+ // PT
   "[FENSABEX_TB] 倍率を読み取れません: "+ // Pt
   " → 初期値 "+ // PU
   "FENSABEX_TTT"+ // pe
   "[FENSABEX_TTT] 沒有開啟的文件。"+ // QR
   "文字高度（Enter = "+ // Qr
   "）"+ // QS
   "[FENSABEX_TTT] 沒有作用中的視圖。"+ // Qs
   "[FENSABEX_TTT] 沒有目前的標註樣式。"+ // QT
   "工作平面："+ // Qt
   "目前是透視視圖：文字會放在工作平面上。"+ // QU
   "要準確放置，請切換到平面視圖。"+ // Qu
   "文字位置"+ // QV
   "[FENSABEX_TTT] 無法建立文字。"+ // Qv
   "[FENSABEX_TTT] 無法加入文字。"+ // QW
   "已加入文字「"+ // Qw
   "」，高度 "+ // QX
   "，"+ // Qx
   "[FENSABEX_TTT] 錯誤："+ // QY
   "請重新執行指令。"+ // Qy
   "輸入文字"+ // QP
   "文字："+ // Qp
   "[FENSABEX_TTT] 對話框建立失敗："+ // QQ
   "[FENSABEX_TTT] 確定失敗："+ // Qq
   "上"+ // Ql
   "下"+ // QM
   "前"+ // Qm
   "後"+ // QN
   "右"+ // Qn
   "左"+ // QO
   "法向量 ({0:0.###}, {1:0.###}, {2:0.###})"+ // Qo
   "FENSABEX_TJ"+ // pL
   "[FENSABEX_TJ] 預覽失敗："+ // pW
   "[FENSABEX_TJ] 滑鼠追蹤失敗："+ // pw
   "選擇第一筆文字"+ // pX
   "選取的不是文字。"+ // px
   " 行；選擇要追加的文字（Enter 完成）"+ // pY
   "已取消。"+ // py
   "只能追加文字。"+ // pZ
   "合併方式"+ // pz
   "KeepLines"+ // QA
   "OneLine"+ // Qa
   "已取消。"+ // QB
   "文字位置"+ // Qb
   "已取消。"+ // QC
   "[FENSABEX_TJ] 錯誤："+ // Qc
   "已還原隱藏的文字，請重新執行指令。"+ // QD
   "Middle"+ // Qd
   "Center"+ // QE
   "Top"+ // Qe
   "Bottom"+ // QF
   "Left"+ // Qf
   "Right"+ // QG
   "無法建立文字。"+ // Qg
   "無法加入文字。"+ // QH
   " "+ // Qh
   "…"+ // Eu
   "\n"+ // kc
   "FENSABEX_TSW"+ // ph
   "[FENSABEX_TSW] 沒有開啟的文件。"+ // QI
   "選擇第 1 筆文字"+ // Qi
   "[FENSABEX_TSW] 第 1 筆不是文字。"+ // QJ
   "選擇第 2 筆文字"+ // Qj
   "[FENSABEX_TSW] 第 2 筆不是文字。"+ // QK
   "[FENSABEX_TSW] 錯誤："+ // Qk
   "請重新執行指令。"+ // QL
   "");
 }
}}
