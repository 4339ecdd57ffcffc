/*
 * Reads the first line of a chosen text file, can uppercase it and strip accents, shows it in
 * tbVisor and sends it as ASCII UDP datagrams prefixed "DPS=" and/or "RT=" to the configured IP
 * and port. TimerExample drives it: each tick runs dispatcherTimer_Tick, then scrollText, which
 * rereads the file through openSendFile before scrolling textoParaExibicao, so a change to the
 * file is picked up within one interval. Field values come from Settings in the constructor and
 * are written back when the power button stops the timer. estado tracks whether the timer runs.
 */
using Microsoft.Expression.Interactivity.Media;
using Microsoft.Win32;
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using acadia_connector_v6.Properties;
using System.Threading;

namespace acadia_connector_v6
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the last line as read, before case, accent and separator processing. Each read is
        /// compared with it case-insensitively to decide whether anything is resent.
        /// </summary>
        private string oldString = "";
        /// <summary>
        /// Start index of the scrolled view in tbVisor. scrollText advances it one character per
        /// tick and wraps it to zero.
        /// </summary>
        private int scrollPos = 0;
        /// <summary>
        /// Power state: 0 means stopped and 1 means running. btnPower_Click increments it before
        /// switching, so a click from 1 reaches case 2 and stops.
        /// </summary>
        private int estado = 0;
        /// <summary>
        /// Counts reads whose line matched oldString. When neither send flag is set, it paces
        /// resending the default PS text.
        /// </summary>
        private int contadorDPS = 0;
        static int contadorParaEnviarUDP = 0;
        /// <summary>
        /// Processed text set by openSendFile when the line changes. It is null until then, and
        /// dispatcherTimer_Tick turns that into an empty string.
        /// </summary>
        public string textoParaExibicao;

        /// <summary>
        /// Set in the constructor. TimerExample.Start binds its tick handler through this
        /// reference, so it must be assigned before Start runs.
        /// </summary>
        public static MainWindow AppWindow; // Referência para a classe de ação de timer

        public MainWindow()
        {
            InitializeComponent();
            AppWindow = this; // para o timer inicializar
            txtIP.Text = Settings.Default.Ip;
            txtPort.Text = Settings.Default.Port;
            txtSourceFile.Text = Settings.Default.SourceFile;
            cbCodificacao.Text = Settings.Default.Codificacao;
            cbArquivoFonte.Text = Settings.Default.Fabricante;
            txtDPS.Text = Settings.Default.PS_default;
            cbCaixaAlta.IsChecked = Settings.Default.CaixaAlta;
            cbRemoveAcentos.IsChecked = Settings.Default.RemoveAcentos;
            cbEnviaPS.IsChecked = Settings.Default.EnviaPS;
            cbEnviaRT.IsChecked = Settings.Default.EnviaRT;
            // If the saved file still exists, sending starts at once and estado becomes 1, so the
            // first power click stops it. Otherwise the window stays idle with estado 0.
            if(System.IO.File.Exists(txtSourceFile.Text))
            {
                btnPower.Visibility = Visibility.Hidden;
                btnPowerON.Margin = new Thickness(356, 14, 0, 0);
                btnPowerON.Visibility = Visibility.Visible;
                openSendFile();
                tbVisor.TextAlignment = TextAlignment.Left;
                TimerExample.Start();
                estado += 1;
            }
            else
            {
                estado = 0;
                MessageBox.Show("O arquivo de músicas não existe!\n\rFavor configurar o campo Arquivo fonte", "ACADIA Connector", MessageBoxButton.OK, MessageBoxImage.Hand);
                Settings.Default.Save();
            }
           
        }

        /// <summary>
        /// Rereads and possibly sends the file first, then shows texto from scrollPos onward. The
        /// check uses scrollPos before the increment, so for "ABC" the view cycles "BC", "C", "",
        /// "ABC". Any position past the end, as after the text shrinks, resets to zero.
        /// </summary>
        public void scrollText(string texto)
        {
            openSendFile();
            if (scrollPos++ > texto.Length - 1)
            {
                scrollPos = 0;
            }
            tbVisor.Text = texto.Substring(scrollPos);
        }

        public void dispatcherTimer_Tick(object sender, EventArgs e)  // Timer temporizador para acionar envio de dados para o ACADIA reading UDP
        {
            // DispatcherTimer raises ticks on the dispatcher thread, so controls are read and
            // written here directly.
            scrollText(AppWindow.textoParaExibicao ?? "");
        }

        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            switch (++estado)
            {
                case 1:
                    // A missing file resets estado to 0 and closes the window after the message,
                    // whereas the constructor leaves the window open.
                    if(System.IO.File.Exists(txtSourceFile.Text))
                    {
                        btnPower.Visibility = Visibility.Hidden;
                        btnPowerON.Margin = new Thickness(356, 14, 0, 0);
                        btnPowerON.Visibility = Visibility.Visible;
                        openSendFile();
                        tbVisor.TextAlignment = TextAlignment.Left;
                        TimerExample.Start();
                    }
                    else
                    {
                        estado = 0;
                        MessageBox.Show("O arquivo de músicas não existe!\n\rFavor configurar o campo Arquivo fonte", "ACADIA Connector", MessageBoxButton.OK, MessageBoxImage.Hand);
                        Settings.Default.Save();
                        Close();
                    }
                    break;
                case 2:
                    // Stopping copies the current field values into Settings and saves them, so
                    // the constructor loads them at the next start.
                    Settings.Default.Ip = txtIP.Text;
                    Settings.Default.Port = txtPort.Text;
                    Settings.Default.SourceFile = txtSourceFile.Text;
                    Settings.Default.Codificacao = cbCodificacao.Text;
                    Settings.Default.PS_default = txtDPS.Text;
                    Settings.Default.CaixaAlta = (bool)cbCaixaAlta.IsChecked;
                    Settings.Default.RemoveAcentos = (bool)cbRemoveAcentos.IsChecked;
                    Settings.Default.EnviaPS = (bool)cbEnviaPS.IsChecked;
                    Settings.Default.EnviaRT = (bool)cbEnviaRT.IsChecked;
                    Settings.Default.Save();
                    btnPower.Visibility = Visibility.Visible;
                    btnPowerON.Margin = new Thickness(356, 14, 0, 0);
                    btnPowerON.Visibility = Visibility.Hidden;
                    // Resetting to 0 makes the next click reach case 1 again.
                    estado = 0;
                    TimerExample.Stop();
                    break;

            }
        }

        /// <summary>
        /// Moves the window by each drag step's offset, so a Thumb bound to this handler drags the
        /// whole window.
        /// </summary>
        public void onDragDelta(object sender, DragDeltaEventArgs e)
        {
            Left += e.HorizontalChange;
            Top += e.VerticalChange;
        }

        // Métodos
        private void openSendFile()
        {
            // Reads the first line of txtSourceFile. Only when it differs case-insensitively from
            // oldString is it processed, shown and sent; unchanged reads instead count toward the
            // periodic default PS send. The path and every option are read from the controls on
            // each call, so edits take effect on the next tick.
            string strDefaultPS;
            strDefaultPS = txtDPS.Text;
            string strMessage="";
            string data = "";

            // Falls back to ASCII when the selected item matches none of the four names. This only
            // chooses how the file is decoded, because both datagram paths encode with ASCII.
            Encoding encoding = Encoding.ASCII;
            if(cbCodificacao.SelectionBoxItem.ToString().Equals("ASCII"))
            {
                encoding = Encoding.ASCII;
            }
            else if(cbCodificacao.SelectionBoxItem.ToString().Equals("UTF-7"))
            {
                encoding = Encoding.UTF7;
            }
            else if (cbCodificacao.SelectionBoxItem.ToString().Equals("UTF-8"))
            {
                encoding = Encoding.UTF8;
            }
            else if (cbCodificacao.SelectionBoxItem.ToString().Equals("UNICODE"))
            {
                encoding = Encoding.Unicode;
            }
            try
            {
                // Only the first line is read, and the file is closed at once. A read failure,
                // such as a missing or locked file, ends the call without sending or showing
                // anything.
                System.IO.StreamReader reader = new System.IO.StreamReader(txtSourceFile.Text, encoding);
                strMessage = reader.ReadLine();
                reader.Close();
            }
            catch (Exception ex)
            {
                data = "Ocorreu um erro. O tipo de exceção foi:" + ex.ToString();
                return;
            }
            try
            {
                // oldString is updated before any sending, so a failed send is not retried until
                // the line changes. The comparison ignores case, so a change only in letter case
                // sends nothing.
                if (String.Compare(strMessage, oldString, true) != 0)
                {
                    oldString = strMessage; // atualiza a variavel auxiliar
                    if (cbCaixaAlta.IsChecked.Equals(true)) // colocar todo o texto em caixa alta??
                    {
                        // Uppercasing runs first, so accented lowercase letters reach the accent
                        // step already uppercased: "canção" becomes "CANÇÃO", then "CANCAO".
                        strMessage = strMessage.ToUpper();
                    }
                    // Applies when the second encoding item is selected, replacing each semicolon
                    // with a hyphen.
                    if (cbCodificacao.SelectedIndex == 1)
                    {
                        strMessage = strMessage.Replace(";", "-");
                    }
                    if (cbRemoveAcentos.IsChecked.Equals(true))   // remover acentos se a caixa de marcação REMOVE ACCENT estiver marcada
                    {
                        // Maps common accented letters and the acute mark to plain ASCII. Without
                        // this, ASCII encoding of the datagram turns each remaining non-ASCII
                        // character into '?'.
                        strMessage = strMessage.Replace("´", "'");
                        strMessage = strMessage.Replace("ç", "c");
                        strMessage = strMessage.Replace("Ç", "C");
                        strMessage = strMessage.Replace("á", "a");
                        strMessage = strMessage.Replace("à", "a");
                        strMessage = strMessage.Replace("ã", "a");
                        strMessage = strMessage.Replace("â", "a");
                        strMessage = strMessage.Replace("ã", "a");
                        strMessage = strMessage.Replace("Á", "A");
                        strMessage = strMessage.Replace("À", "A");
                        strMessage = strMessage.Replace("Ã", "A");
                        strMessage = strMessage.Replace("Â", "A");
                        strMessage = strMessage.Replace("Ã", "a");
                        strMessage = strMessage.Replace("é", "e");
                        strMessage = strMessage.Replace("è", "e");
                        strMessage = strMessage.Replace("ê", "e");
                        strMessage = strMessage.Replace("É", "E");
                        strMessage = strMessage.Replace("È", "E");
                        strMessage = strMessage.Replace("Ê", "E");
                        strMessage = strMessage.Replace("í", "i");
                        strMessage = strMessage.Replace("ì", "i");
                        strMessage = strMessage.Replace("î", "i");
                        strMessage = strMessage.Replace("Í", "I");
                        strMessage = strMessage.Replace("Ì", "I");
                        strMessage = strMessage.Replace("Î", "I");
                        strMessage = strMessage.Replace("ó", "o");
                        strMessage = strMessage.Replace("ò", "o");
                        strMessage = strMessage.Replace("õ", "o");
                        strMessage = strMessage.Replace("ô", "o");
                        strMessage = strMessage.Replace("Ó", "O");
                        strMessage = strMessage.Replace("Ò", "O");
                        strMessage = strMessage.Replace("Ô", "O");
                        strMessage = strMessage.Replace("Õ", "O");
                        strMessage = strMessage.Replace("Ô", "O");
                        strMessage = strMessage.Replace("ú", "u");
                        strMessage = strMessage.Replace("ù", "u");
                        strMessage = strMessage.Replace("û", "u");
                        strMessage = strMessage.Replace("Ú", "U");
                        strMessage = strMessage.Replace("Ù", "U");
                        strMessage = strMessage.Replace("Û", "U");
                        data = strMessage;
                    }
                    // The display takes the processed text; oldString keeps the line as read.
                    textoParaExibicao = strMessage;
                    // The client is created outside the inner try. A bad port text makes
                    // Int32.Parse throw inside it, which closes the client and shows the error.
                    UdpClient udpClient = new UdpClient();
                    try
                    {
                        // The processed line appears at once, but the calling scrollText
                        // overwrites tbVisor with the scrolled view right after.
                        tbVisor.Text = strMessage; // Mostra no visor o texto do arquiv que será enviado.
                        // Envia os DADOS RT e PS
                        udpClient.Connect(txtIP.Text, Int32.Parse(txtPort.Text));
                        if (cbEnviaPS.IsChecked.Equals(true))  // Flag para enviar quando o arquivo é alterado
                        {
                            // For example, the line "CANCAO" sends the bytes of "DPS=CANCAO".
                            Byte[] sendBytes2 = Encoding.ASCII.GetBytes(strMessage.Insert(0, "DPS="));
                            udpClient.Send(sendBytes2, sendBytes2.Length); //PS
                        }
                        if (cbEnviaRT.IsChecked.Equals(true))
                        {
                            if (cbEnviaPS.IsChecked.Equals(true))
                            {
                                // With both flags set, RT follows PS after 2.5 seconds. The sleep
                                // runs on the UI thread, so the window does not respond meanwhile.
                                Thread.Sleep(2500);
                            }
                        }
                        if (cbEnviaRT.IsChecked.Equals(true))
                        {
                            Byte[] sendBytes = Encoding.ASCII.GetBytes(strMessage.Insert(0, "RT="));
                            udpClient.Send(sendBytes, sendBytes.Length); //RDS
                        }
                        // Fecha a porta usada e limpa o buffer
                        udpClient.Close();
                    }
                    catch (Exception ex)
                    {
                        udpClient.Close();
                        data = "Ocorreu um erro. O tipo de exceção foi:" + ex.ToString();
                        MessageBox.Show(this, data, "Erro!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    // Compares the value before incrementing, so the 61st unchanged read since the
                    // last reset passes. Changed reads neither advance nor reset the counter.
                    if (contadorDPS++ >= 60)    // a cada 60 ciclos sem alteração envia o PS padrão
                    {
                        contadorDPS = 0;
                        // The default PS text from txtDPS is sent only when both send flags are
                        // off. The counter was reset above either way.
                        if ((cbEnviaPS.IsChecked.Equals(false) && (cbEnviaRT.IsChecked.Equals(false))))
                        {
                            tbVisor.Text = strDefaultPS; // Mostra no visor o texto do arquiv que será enviado.
                            // Envia os DADOS RT e PS
                            UdpClient udpClient = new UdpClient(); // cria um cliente UDP (datagrama)
                            // Errors here, such as an invalid port, fall to the outer catch and
                            // are ignored without a message.
                            udpClient.Connect(txtIP.Text, Int32.Parse(txtPort.Text));
                            Byte[] sendBytes = Encoding.ASCII.GetBytes(strDefaultPS.Insert(0, "DPS="));
                            udpClient.Send(sendBytes, sendBytes.Length); //PS
                            // Fecha a porta usada e limpa o buffer
                            udpClient.Close();
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }
          
        }

        private void btnTeste_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnBrowseFiles_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialogo = new OpenFileDialog();
            dialogo.Filter = "Text Files|*.txt";
            dialogo.DefaultExt = @"*.txt";
            dialogo.Title = @"Selecione o arquivo com os dados para o ACADIA";
            // ShowDialog returns a nullable bool, whose text is "True" only when the user
            // confirmed a file.
            if (dialogo.ShowDialog().ToString().Equals("True"))
            {
                // Puts the chosen path in the cbArquivoFonte combo, which the constructor fills
                // from Settings.Fabricante.
                cbArquivoFonte.Text = dialogo.FileName;
            }
        }

        private void btnBrowseSourceFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialogo = new OpenFileDialog();
            dialogo.Filter = "Text Files|*.txt";
            dialogo.DefaultExt = @"*.txt";
            dialogo.Title = @"Selecione o arquivo com os dados para o ACADIA";
            if (dialogo.ShowDialog().ToString().Equals("True"))
            {
                // The new path is used on the next read, because openSendFile opens txtSourceFile
                // each time.
                txtSourceFile.Text = dialogo.FileName;
            }
        }

        private void btnPowerON_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the running-state button shows a fixed message and changes no state.
            MessageBox.Show("ZALVERIA", "ACADIA Connector", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Shows help text describing the encoding choices offered in cbCodificacao.
            MessageBox.Show("Tipos de codificações: \n ASCII: utilizado para caracteres simples sem acentos. \nUTF-7 e UTF-8: aceitam alguns caracteres especiais e acentos \nUNICODE: utilizado para símbolos especiais \nPara maiores informações: suporte@empresa.example", "AJUDA");
        }
    }
}
