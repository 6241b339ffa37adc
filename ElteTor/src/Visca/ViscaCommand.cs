namespace ElteTor.Visca
{
    /// <summary>
    /// Visca コマンド一覧
    /// </summary>
    public static class ViscaCommand
    {
        /// <summary>
        /// ｾﾝｻｰﾚｼﾞｽﾀ値読出
        /// 「81 09 04 24 00 FF」
        /// </summary>
        public static readonly byte[] CAM_REGISTER_VALUE_INQ =
        {
            0x81, 0x09, 0x04, 0x24, 0x00, 0xFF
        };

        /// <summary>
        /// 電源ON
        /// 「81 01 04 00 02 FF」
        /// </summary>
        public static readonly byte[] CAM_POWER_ON =
        {
            0x81, 0x01, 0x04, 0x00, 0x02, 0xFF
        };

        /// <summary>
        /// 電源OFF
        /// 「81 01 04 00 03 FF」
        /// </summary>
        public static readonly byte[] CAM_POWER_OFF =
        {
            0x81, 0x01, 0x04, 0x00, 0x03, 0xFF
        };

        /// <summary>
        /// 電源状態
        /// 「81 09 04 00 FF」
        /// </summary>
        public static readonly byte[] CAM_POWER_INQ =
        {
            0x81, 0x09, 0x04, 0x00, 0xFF
        };

        /// <summary>
        /// フォーカル:自動
        /// 「81 01 04 38 02 FF」
        /// </summary>
        public static readonly byte[] CAM_FOCUS_AUTO =
        {
            0x81, 0x01, 0x04, 0x38, 0x02, 0xFF
        };

        /// <summary>
        /// フォーカス:手動
        /// 「81 01 04 38 03 FF」
        /// </summary>
        public static readonly byte[] CAM_FOCUS_MANUAL =
        {
            0x81, 0x01, 0x04, 0x38, 0x03, 0xFF
        };

        /// <summary>
        /// フォーカス:ストップ
        /// 「81 01 04 08 00 FF」
        /// </summary>
        public static readonly byte[] CAM_FOCUS_STOP =
        {
            0x81, 0x01, 0x04, 0x08, 0x00, 0xFF
        };

        /// <summary>
        /// フォーカス:遠方
        /// 「81 01 04 08 02 FF」
        /// </summary>
        public static readonly byte[] CAM_FOCUS_FAR =
        {
            0x81, 0x01, 0x04, 0x08, 0x02, 0xFF
        };

        /// <summary>
        /// フォーカス:近方
        /// 「81 01 04 08 03 FF」
        /// </summary>
        public static readonly byte[] CAM_FOCUS_NEAR =
        {
            0x81, 0x01, 0x04, 0x08, 0x03, 0xFF
        };

        /// <summary>
        /// フォーカス制御状態
        /// 「81 09 04 38 FF」
        /// </summary>
        public static readonly byte[] CAM_FOCUS_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x38, 0xFF
        };

        /// <summary>
        /// ズーム：停止
        /// 「81 01 04 07 00 FF」
        /// </summary>
        public static readonly byte[] CAM_ZOOM_STOP =
        {
            0x81, 0x01, 0x04, 0x07, 0x00, 0xFF
        };

        /// <summary>
        /// ズーム：テレ
        /// 「81 01 04 07 02 FF」
        /// </summary>
        public static readonly byte[] CAM_ZOOM_TELE =
        {
            0x81, 0x01, 0x04, 0x07, 0x02, 0xFF
        };

        /// <summary>
        /// ズーム：ワイド
        /// 「81 01 04 07 03 FF」
        /// </summary>
        public static readonly byte[] CAM_ZOOM_WIDE =
        {
            0x81,0x01,0x04,0x07,0x03,0xFF
        };

        /// <summary>
        /// デジタルズーム:ON
        /// 「81 01 04 06 02 FF」
        /// </summary>
        public static readonly byte[] CAM_DZOOM_ON =
        {
            0x81,0x01,0x04,0x06,0x02,0xFF
        };

        /// <summary>
        /// デジタルズーム:OFF
        /// 「81 01 04 06 03 FF」
        /// </summary>
        public static readonly byte[] CAM_DZOOM_OFF =
        {
            0x81,0x01,0x04,0x06,0x03,0xFF
        };
        /// <summary>
        /// デジタルズーム:制限指示
        /// 「81 01 04 26 05 FF」
        /// </summary>
        public static readonly byte[] CAM_DZOOM_SET_LIMIT =
        {
            0x81, 0x01, 0x04, 0x26, 0x05, 0xFF
        };

        /// <summary>
        /// デジタルズーム制御状態
        /// 「81 09 04 06 FF」
        /// </summary>
        public static readonly byte[] CAM_DZOOM_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x06, 0xFF
        };

        /// <summary>
        /// デジタルズーム制限指定状態
        /// 「81 09 04 26 FF」
        /// </summary>
        public static readonly byte[] CAM_DZOOM_LIMIT_INQ =
        {
            0x81, 0x09, 0x04, 0x26, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：Auto
        /// 「81 01 04 35 00 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_AUTO =
        {
            0x81, 0x01, 0x04, 0x35, 0x00, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：屋内
        /// 「81 01 04 35 01 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_INDOOR =
        {
            0x81, 0x01, 0x04, 0x35, 0x01, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：屋外
        /// 「81 01 04 35 02 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_OUTDOOR =
        {
            0x81, 0x01, 0x04, 0x35, 0x02, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：ワンプッシュWB
        /// 「81 01 04 35 03 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_ONE_PUSH =
        {
            0x81, 0x01, 0x04, 0x35, 0x03, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：ATW
        /// 「81 01 04 35 04 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_ATW =
        {
            0x81, 0x01, 0x04, 0x35, 0x04, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：MANUAL
        /// 「81 01 04 35 05 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_MANUAL =
        {
            0x81, 0x01, 0x04, 0x35, 0x05, 0xFF
        };

        /// <summary>
        /// ホワイトバランスのワンプッシュトリガ
        /// 「81 01 04 10 05 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_ONE_PUSH_TRIGGER =
        {
            0x81, 0x01, 0x04, 0x10, 0x05, 0xFF
        };

        /// <summary>
        /// ホワイトバランス：屋外 AUTO
        /// 「81 01 04 35 06 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_OUTDOOR_AUTO =
        {
            0x81, 0x01, 0x04, 0x35, 0x06, 0xFF
        };

        /// <summary>
        /// ホワイトバランス ナトリウムランプ
        /// 「81 01 04 35 07 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_SODIUM_LAMP =
        {
            0x81, 0x01, 0x04, 0x35, 0x07, 0xFF
        };

        /// <summary>
        /// ホワイトバランス ナトリウムランプ AUTO
        /// 「81 01 04 35 08 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_SODIUM_LAMP_AUTO =
        {
            0x81, 0x01, 0x04, 0x35, 0x08, 0xFF
        };

        /// <summary>
        /// ホワイトバランス ナトリウムランプ 屋外 AUTO
        /// 「81 01 04 35 09 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_SODIUM_LAMP_OUTDOOR_AUTO =
        {
            0x81, 0x01, 0x04, 0x35, 0x09, 0xFF
        };

        /// <summary>
        /// ホワイトバランス 動作モード
        /// 「81 09 04 35 FF」
        /// </summary>
        public static readonly byte[] CAM_WB_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x35, 0xFF
        };

        /// <summary>
        /// 露出：完全自動
        /// 「81 01 04 39 00 FF」
        /// </summary>
        public static readonly byte[] CAM_AE_FULL_AUTO =
        {
            0x81, 0x01, 0x04, 0x39, 0x00, 0xFF
        };

        /// <summary>
        /// 露出：マニュアル
        /// 「81 01 04 39 03 FF」 
        /// </summary>
        public static readonly byte[] CAM_AE_MANUAL =
        {
            0x81, 0x01, 0x04, 0x39, 0x03, 0xFF
        };
        /// <summary>
        /// 露出：シャッター優先
        /// 「81 01 04 39 0A FF」
        /// </summary>
        public static readonly byte[] CAM_AE_SHUTTER_PRIO =
        {
            0x81, 0x01, 0x04, 0x39, 0x0A, 0xFF
        };

        /// <summary>
        /// 露出：アイリス優先
        /// 「81 01 04 39 0B FF」
        /// </summary>
        public static readonly byte[] CAM_AE_IRIS_PRIO =
        {
            0x81, 0x01, 0x04, 0x39, 0x0B, 0xFF
        };

        /// <summary>
        /// 露出：輝度優先
        /// 「81 01 04 39 0D FF」
        /// </summary>
        public static readonly byte[] CAM_AE_BRIGHT =
        {
            0x81, 0x01, 0x04, 0x39, 0x0D, 0xFF
        };

        /// <summary>
        /// 露出制御状態
        /// 「81 09 04 39 FF」
        /// </summary>
        public static readonly byte[] CAM_AE_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x39, 0xFF
        };

        /// <summary>
        /// シャッタースピードデフォルト
        /// 「81 01 04 0A 00 FF」
        /// </summary>
        public static readonly byte[] CAM_SHUTTER_RESET =
        {
            0x81, 0x01, 0x04, 0x0A, 0x00, 0xFF
        };

        /// <summary>
        /// シャッタースピードアップ
        /// 「81 01 04 0A 02 FF」
        /// </summary>
        public static readonly byte[] CAM_SHUTTER_UP =
        {
            0x81, 0x01, 0x04, 0x0A, 0x02, 0xFF
        };

        /// <summary>
        /// シャッタースピードダウン
        /// 「81 01 04 0A 03 FF」
        /// </summary>
        public static readonly byte[] CAM_SHUTTER_DOWN =
        {
            0x81, 0x01, 0x04, 0x0A, 0x03, 0xFF
        };

        /// <summary>
        /// アイリスデフォルト
        /// 「81 01 04 0B 00 FF」
        /// </summary>
        public static readonly byte[] CAM_IRIS_RESET =
        {
            0x81, 0x01, 0x04, 0x0B, 0x00, 0xFF
        };

        /// <summary>
        /// アイリスアップ
        /// 「81 01 04 0B 02 FF」
        /// </summary>
        public static readonly byte[] CAM_IRIS_UP =
        {
            0x81, 0x01, 0x04, 0x0B, 0x02, 0xFF
        };

        /// <summary>
        /// アイリスダウン
        /// 「81 01 04 0B 03 FF」
        /// </summary>
        public static readonly byte[] CAM_IRIS_DOWN =
        {
            0x81, 0x01, 0x04, 0x0B, 0x03, 0xFF
        };

        /// <summary>
        /// ゲインデフォルト
        /// 「81 01 04 0C 00 FF」
        /// </summary>
        public static readonly byte[] CAM_GAIN_RESET =
        {
            0x81, 0x01, 0x04, 0x0C, 0x00, 0xFF
        };
        /// <summary>
        /// Gain up: sends "81 01 04 0C 02 FF". As in the reset and down commands beside it, only
        /// the fifth byte changes: 00 resets, 02 raises and 03 lowers. Each entry is a public
        /// static readonly array, so the field itself cannot be reassigned, but any caller can
        /// still overwrite its bytes. Such a change would alter the command for every later sender
        /// in the process. Callers that need to adjust a frame must copy it first. Every command
        /// here starts with 0x81 and ends with the 0xFF terminator. A middle byte of 01 marks a
        /// command and 09 marks an inquiry. Inquiry frames are therefore one byte shorter, five
        /// bytes against six, because they carry no value byte.
        /// </summary>
        public static readonly byte[] CAM_GAIN_UP =
        {
            0x81, 0x01, 0x04, 0x0C, 0x02, 0xFF
        };
        /// <summary>
        /// ゲインダウン
        /// 「81 01 04 0C 03 FF」 
        /// </summary>
        public static readonly byte[] CAM_GAIN_DOWN =
        {
            0x81, 0x01, 0x04, 0x0C, 0x03, 0xFF
        };

        /// <summary>
        /// ブライトネスデフォルト
        /// 「81 01 04 0D 00 FF」
        /// </summary>
        public static readonly byte[] CAM_BRIGHT_RESET =
        {
            0x81, 0x01, 0x04, 0x0D, 0x00, 0xFF
        };
        
        /// <summary>
        /// ブライトネスアップ
        /// 「81 01 04 0D 02 FF」
        /// </summary>
        public static readonly byte[] CAM_BRIGHT_UP = 
        {
            0x81, 0x01, 0x04, 0x0D, 0x02, 0xFF
        };

        /// <summary>
        /// ブライトネスダウン
        /// 「81 01 04 0D 03 FF」
        /// </summary>
        public static readonly byte[] CAM_BRIGHT_DOWN =
        {
            0x81, 0x01, 0x04, 0x0D, 0x03, 0xFF
        };

        /// <summary>
        /// 露出補正On
        /// 「81 01 04 3E 02 FF」
        /// </summary>
        public static readonly byte[] CAM_EXP_COMP_ON =
        {
            0x81, 0x01, 0x04, 0x3E, 0x02, 0xFF
        };

        /// <summary>
        /// 露出補正Off
        /// 「81 01 04 3E 03 FF」
        /// </summary>
        public static readonly byte[] CAM_EXP_COMP_OFF =
        {
            0x81, 0x01, 0x04, 0x3E, 0x03, 0xFF
        };

        /// <summary>
        /// 露出補正デフォルト
        /// 「81 01 04 0E 00 FF」
        /// </summary>
        public static readonly byte[] CAM_EXP_COMP_RESET = 
        {
            0x81, 0x01, 0x04, 0x0E, 0x00, 0xFF
        };

        /// <summary>
        /// 露出補正アップ
        /// 「81 01 04 0E 02 FF」
        /// </summary>
        public static readonly byte[] CAM_EXP_COMP_UP =
        {
            0x81, 0x01, 0x04, 0x0E, 0x02, 0xFF
        };

        /// <summary>
        /// 露出補正ダウン
        /// 「81 01 04 0E 03 FF」
        /// </summary>
        public static readonly byte[] CAM_EXP_COMP_DOWN =
        {
            0x81, 0x01, 0x04, 0x0E, 0x03, 0xFF
        };

        /// <summary>
        /// 露出補正モード状態
        /// 「81 09 04 3E FF」
        /// </summary>
        public static readonly byte[] CAM_EXP_COMP_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x3E, 0xFF
        };

        /// <summary>
        /// バックライト補正・制御On
        /// 「81 01 04 33 02 FF」
        /// </summary>
        public static readonly byte[] CAM_BACKLIGHT_ON =
        {
            0x81, 0x01, 0x04, 0x33, 0x02, 0xFF
        };

        /// <summary>
        /// バックライト補正・制御Off
        /// 「81 01 04 33 03 FF」
        /// </summary>
        public static readonly byte[] CAM_BACKLIGHT_OFF =
        {
            0x81, 0x01, 0x04, 0x33, 0x03, 0xFF
        };

        /// <summary>
        /// バックライト補正・制御モード状態
        /// 「81 09 04 33 FF」
        /// </summary>
        public static readonly byte[] CAM_BACKLIGHT_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x33, 0xFF
        };

        /// <summary>
        /// ピクチャーエフェクトOff
        /// 「81 01 04 63 00 FF」
        /// </summary>
        public static readonly byte[] CAM_PICTURE_EFFECT_OFF =
        {
            0x81, 0x01, 0x04, 0x63, 0x00, 0xFF
        };

        /// <summary>
        /// ピクチャーエフェクトポジ白黒
        /// 「81 01 04 63 02 FF」
        /// </summary>
        public static readonly byte[] CAM_PICTURE_EFFECT_NEG =
        {
            0x81, 0x01, 0x04, 0x63, 0x02, 0xFF
        };

        /// <summary>
        /// ピクチャーエフェクト白黒
        /// 「81 01 04 63 04 FF」
        /// </summary>
        public static readonly byte[] CAM_PICTURE_EFFECT_BW =
        {
            0x81, 0x01, 0x04, 0x63, 0x04, 0xFF
        };

        /// <summary>
        /// ピクチャーエフェクト制御状態
        /// 「81 09 04 63 FF」
        /// </summary>
        public static readonly byte[] CAM_PICTURE_EFFECT_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x63, 0xFF
        };

        /// <summary>
        /// 表示制御
        /// 「81 09 04 15 FF」
        /// </summary>
               public static readonly byte[] CAM_DISPLAY_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x15, 0xFF
        };

        /// <summary>
        /// タイトル表示制御
        /// 「81 09 04 74 FF」
        /// </summary>
        public static readonly byte[] CAM_TITLE_DISPLAY_MODE_INQ =
        {
            0x81, 0x09, 0x04, 0x74, 0xFF
        };
    }
}
